/*
 * Converts a WPF key and modifier state into one WinForms Keys value: KeyInterop gives the
 * virtual-key code, then the Alt, Shift and Control flags are ORed in.
 */
using System.Windows.Forms;
using System.Windows.Input;
using Keys=System.Windows.Forms.Keys;

namespace JetBrains.Standalone.TextControl
{
  internal static class KeyHelper
  {
    /// <summary>
    /// Example: Key.A with Control and Shift gives Keys.A | Keys.Shift | Keys.Control; the Windows
    /// modifier is ignored.
    /// </summary>
    public static Keys ToWinFormKeys(this Key winFormKey, ModifierKeys keyStates)
    {
      var result = (Keys) KeyInterop.VirtualKeyFromKey(winFormKey);

      if ((keyStates & ModifierKeys.Alt) != 0)
        result |= Keys.Alt;

      if ((keyStates & ModifierKeys.Shift) != 0)
        result |= Keys.Shift;

      if ((keyStates & ModifierKeys.Control) != 0)
        result |= Keys.Control;

      return result;
    }
  }
}
