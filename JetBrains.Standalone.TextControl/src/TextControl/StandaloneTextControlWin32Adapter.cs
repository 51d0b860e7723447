using System.Windows.Forms;
using JetBrains.Application;

namespace JetBrains.Standalone.TextControl.TextControl
{
  /// <summary>
  /// Asked first for each key pressed in a text control, before the action manager: a key that it claims goes
  /// to Windows and not to the editor. Windows keeps Alt+F4 (close the window) and Alt+Space (the window menu).
  /// </summary>
  [ShellComponent]
  public class StandaloneTextControlWin32Adapter
  {
    public bool ProcessKey(Keys keys)
    {
      return keys == (Keys.Alt | Keys.F4) || keys == (Keys.Alt | Keys.Space);
    }
  }
}
