// Stand-in for the platform's rule that places a popup window.
namespace JetBrains.UI.PopupWindowManager
{
  public abstract class PopupWindowLayouter
  {
  }
}
