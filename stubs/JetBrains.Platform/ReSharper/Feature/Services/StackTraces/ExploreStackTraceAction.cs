// Stand-in for the platform's "Browse Stack Trace" action: an item of the program's menus.
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;

namespace JetBrains.ReSharper.Feature.Services.StackTraces
{
  [Action("Browse Stack Trace")]
  public class ExploreStackTraceAction : IAction
  {
  }
}
