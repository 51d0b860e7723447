// Stand-in for the platform's handlers added to actions: an added handler takes the action's place while its lifetime lasts.
using JetBrains.Application.DataContext;
using JetBrains.Application.UI.Actions.ActionManager;
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.DataFlow;

namespace JetBrains.Application.UI.ActionsRevised.Handlers
{
  public interface IActionHandlers
  {
    void AddHandler(Lifetime lifetime, IActionDefWithId action, IExecutableAction handler);

    /// <summary>Runs the action in the context when its Update allows it.</summary>
    bool Evaluate(IActionDefWithId action, IDataContext context);
  }
}
