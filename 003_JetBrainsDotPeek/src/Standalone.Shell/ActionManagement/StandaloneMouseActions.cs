using System.Collections.Generic;
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.Application.UI.Actions.ActionManager;
using JetBrains.DataFlow;

namespace JetBrains.Standalone.Shell.ActionManagement
{
  /// <summary>
  /// The actions bound to mouse buttons (the side buttons, for example), each for a lifetime.
  /// </summary>
  [ShellComponent]
  public class StandaloneMouseActions
  {
    private readonly Dictionary<MouseEvents, IActionDefWithId> myActions = new Dictionary<MouseEvents, IActionDefWithId>();

    public void RegisterMouseAction([NotNull] Lifetime lifetime, [NotNull] IActionDefWithId action, MouseEvents mouseEvents)
    {
      lifetime.AddBracket(() => myActions[mouseEvents] = action, () => myActions.Remove(mouseEvents));
    }
  }
}
