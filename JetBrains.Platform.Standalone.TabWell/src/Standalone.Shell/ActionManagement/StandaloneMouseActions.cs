using System.Collections.Generic;
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.Application.UI.Actions.ActionManager;
using JetBrains.DataFlow;

namespace JetBrains.Standalone.Shell.ActionManagement
{
  /// <summary>
  /// The actions bound to mouse buttons (the side buttons, for example), each for a lifetime; a button of the main window
  /// that one is bound to runs it.
  /// </summary>
  [ShellComponent]
  public class StandaloneMouseActions
  {
    private readonly IActionManager myActionManager;
    private readonly Dictionary<MouseEvents, IActionDefWithId> myActions = new Dictionary<MouseEvents, IActionDefWithId>();

    public StandaloneMouseActions([NotNull] IActionManager actionManager)
    {
      myActionManager = actionManager;
    }

    public void RegisterMouseAction([NotNull] Lifetime lifetime, [NotNull] IActionDefWithId action, MouseEvents mouseEvents)
    {
      lifetime.AddBracket(() => myActions[mouseEvents] = action, () => myActions.Remove(mouseEvents));
    }

    /// <summary>
    /// True when an action is bound to the event and ran.
    /// </summary>
    public bool ProcessMouseEvent(MouseEvents mouseEvents)
    {
      IActionDefWithId action;
      return myActions.TryGetValue(mouseEvents, out action) && myActionManager.ExecuteActionIfAvailable(action.ActionId);
    }
  }
}
