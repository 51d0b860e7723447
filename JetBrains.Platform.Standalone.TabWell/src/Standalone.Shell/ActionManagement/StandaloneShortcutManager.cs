using System.Linq;
using System.Windows.Forms;
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.Application.Shortcuts;
using JetBrains.Application.UI.Actions.ActionManager;
using JetBrains.DataFlow;
using JetBrains.Interop.WinApi;

namespace JetBrains.Standalone.Shell.ActionManagement
{
  /// <summary>
  /// Turns key presses into the actions bound to them in the current shortcut scheme, and the mouse's side buttons into
  /// those of the mouse actions. A chord ("Control+M O") is held after its first stroke until the next one completes or
  /// breaks it.
  /// </summary>
  [ShellComponent]
  public class StandaloneShortcutManager
  {
    private readonly IActionManager myActionManager;
    private readonly StandaloneMouseActions myMouseActions;
    private string myPendingChord;

    public StandaloneShortcutManager([NotNull] IActionManager actionManager, [NotNull] StandaloneMouseActions mouseActions)
    {
      myActionManager = actionManager;
      myMouseActions = mouseActions;
    }

    public ShortcutScheme CurrentScheme
    {
      get { return myActionManager.Shortcuts.CurrentScheme; }
    }

    public void SelectShortcutScheme(ShortcutScheme scheme)
    {
      myActionManager.Shortcuts.SelectShortcutScheme(scheme);
    }

    /// <summary>
    /// True when the message was a key stroke that ran an action or began a chord, or a side button that ran its action, so
    /// that it must not reach the control; other messages, and strokes bound to nothing, pass on.
    /// </summary>
    public bool ProcessMessage(ref Message message)
    {
      // The button pressed (1 or 2) is the high word of the parameter.
      if (message.Msg == (int) WindowsMessages.WM_XBUTTONDOWN)
        return myMouseActions.ProcessMouseEvent((MouseEvents) (((long) message.WParam >> 16) & 0xFFFF) | MouseEvents.Pressed);
      if (message.Msg != (int) WindowsMessages.WM_KEYDOWN && message.Msg != (int) WindowsMessages.WM_SYSKEYDOWN)
        return false;
      var key = (Keys) (long) message.WParam & Keys.KeyCode;
      if (key == Keys.ControlKey || key == Keys.ShiftKey || key == Keys.Menu)
        return false;

      var stroke = ActionManagerEx.GetStrokeText(Control.ModifierKeys | key);
      var chord = myPendingChord == null ? stroke : myPendingChord + " " + stroke;
      myPendingChord = null;

      var bound = myActionManager.Defs.GetAllActionDefs()
        .Select(def => new { Def = def, Shortcuts = myActionManager.Shortcuts.GetShortcutsWithScopes(def).Select(pair => pair.First.Text).ToArray() })
        .ToArray();
      var match = bound.FirstOrDefault(item => item.Shortcuts.Contains(chord));
      if (match != null)
        return ((ActionManager) myActionManager).ExecuteActionIfAvailable((ActionDef) match.Def, myActionManager.DataContexts.CreateOnActiveControl(Lifetime.Eternal));
      if (bound.Any(item => item.Shortcuts.Any(text => text.StartsWith(chord + " "))))
      {
        myPendingChord = chord;
        return true;
      }
      return false;
    }
  }
}
