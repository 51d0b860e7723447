// Stand-in for the platform's handlers added to actions: the last one added takes the action's place while its lifetime lasts. A shell
// component, the action manager's handlers.
using System.Collections.Generic;
using System.Linq;
using JetBrains.Application.DataContext;
using JetBrains.Application.UI.ActionsRevised.Handlers;
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.DataFlow;

namespace JetBrains.Application.UI.Actions.ActionManager
{
  [ShellComponent]
  public class ActionHandlers : IActionHandlers
  {
    private readonly ActionManager myManager;
    private readonly List<KeyValuePair<IActionDefWithId, IExecutableAction>> myHandlers = new List<KeyValuePair<IActionDefWithId, IExecutableAction>>();

    public ActionHandlers(ActionManager manager) { myManager = manager; }

    public void AddHandler(Lifetime lifetime, IActionDefWithId action, IExecutableAction handler)
    {
      var pair = new KeyValuePair<IActionDefWithId, IExecutableAction>(action, handler);
      lock (myHandlers) myHandlers.Add(pair);
      lifetime.AddAction(() => { lock (myHandlers) myHandlers.Remove(pair); });
    }

    public bool Evaluate(IActionDefWithId action, IDataContext context) => myManager.ExecuteActionIfAvailable((ActionDef) action, context);

    internal IExecutableAction TryGetHandler(IActionDefWithId action)
    {
      lock (myHandlers) return myHandlers.LastOrDefault(pair => pair.Key == action).Value;
    }
  }
}
