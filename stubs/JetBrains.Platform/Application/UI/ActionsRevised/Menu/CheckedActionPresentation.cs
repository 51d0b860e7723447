// Stand-in for the platform's presentation of a checkable action: a menu item with a check mark.
namespace JetBrains.Application.UI.ActionsRevised.Menu
{
  public class CheckedActionPresentation : ActionPresentation
  {
  }
}
