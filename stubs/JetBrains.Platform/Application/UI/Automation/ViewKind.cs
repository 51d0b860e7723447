// Stand-in for the platform's kinds of views of an automation.
namespace JetBrains.Application.UI.Automation
{
  public enum ViewKind
  {
    AutomationItemPresentation,
    Control,
    ALL,
    SmartFixed
  }
}
