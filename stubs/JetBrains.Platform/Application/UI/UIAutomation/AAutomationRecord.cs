// Stand-in for the platform's automation written as a record: the model behind a view.
namespace JetBrains.Application.UI.UIAutomation
{
  public abstract record AAutomationRecord;
}
