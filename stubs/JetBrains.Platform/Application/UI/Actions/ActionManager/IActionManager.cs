// Stand-in for the platform's action manager: the registered actions, their shortcuts and the data contexts they run in.
using JetBrains.Annotations;
using JetBrains.Application.DataContext;
using JetBrains.Application.UI.ActionsRevised.Shortcuts;

namespace JetBrains.Application.UI.Actions.ActionManager
{
  public interface IActionManager
  {
    [NotNull] ActionDefs Defs { get; }

    [NotNull] JetBrains.Application.UI.ActionsRevised.Handlers.IActionHandlers Handlers { get; }

    [NotNull] IActionShortcuts Shortcuts { get; }

    [NotNull] DataContexts DataContexts { get; }

    [NotNull] JetBrains.Application.Threading.IShellLocks Locks { get; }
  }
}
