// Stand-in for the body of a platform action whose work the program does in a handler of the older action API: the item
// runs the program's handler of the older action's id, not itself where the two have the same id.
using System.Linq;
using JetBrains.Annotations;
using JetBrains.Application.DataContext;
using JetBrains.Application.UI.ActionsRevised.Menu;

namespace JetBrains.Application.UI.Actions.ActionManager
{
  public abstract class OlderHandlerAction : IExecutableAction
  {
    private readonly ActionManager myActionManager;
    private readonly string myHandlerId;

    protected OlderHandlerAction([NotNull] ActionManager actionManager, [NotNull] string handlerId)
    {
      myActionManager = actionManager;
      myHandlerId = handlerId;
    }

    [CanBeNull]
    private IExecutableAction Handler
      => myActionManager.Defs.GetAllActionDefs().OfType<ActionDef>().FirstOrDefault(d => d.ActionId == myHandlerId && d.IsExecutable && d.ActionType != GetType())
        is ActionDef def ? (IExecutableAction) myActionManager.GetAction(def) : null;

    public bool Update(IDataContext context, ActionPresentation presentation, DelegateUpdate nextUpdate)
      => Handler?.Update(context, presentation, nextUpdate) ?? false;

    public void Execute(IDataContext context, DelegateExecute nextExecute) => Handler?.Execute(context, nextExecute);
  }
}
