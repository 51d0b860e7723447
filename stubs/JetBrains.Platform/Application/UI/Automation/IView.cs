// Stand-in for the platform's view of an automation (a view model): the view shows the model given as its data context.
namespace JetBrains.Application.UI.Automation
{
  public interface IView<TAutomation>
  {
  }
}
