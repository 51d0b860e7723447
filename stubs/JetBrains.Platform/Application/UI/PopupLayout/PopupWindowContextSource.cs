// Stand-in for the platform's source of the place where a popup opens.
namespace JetBrains.Application.UI.PopupLayout
{
  public class PopupWindowContextSource
  {
  }
}
