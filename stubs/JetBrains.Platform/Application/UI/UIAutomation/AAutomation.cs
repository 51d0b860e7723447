// Stand-in for the platform's automation: the model behind a view.
namespace JetBrains.Application.UI.UIAutomation
{
  public abstract class AAutomation
  {
  }
}
