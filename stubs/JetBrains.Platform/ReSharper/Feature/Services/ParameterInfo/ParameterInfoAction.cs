// Stand-in for the platform's "Parameter Information" action: an item of the program's menus.
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;

namespace JetBrains.ReSharper.Feature.Services.ParameterInfo
{
  [Action("Parameter Information")]
  public class ParameterInfoAction : IAction
  {
  }
}
