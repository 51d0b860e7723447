/*
 * Converts a WPF key plus modifier state into one Windows Forms Keys value that holds both key
 * code and modifier flags.
 */
using System.Windows.Input;
using JetBrains.Annotations;

using WinFormsKeys = System.Windows.Forms.Keys;
using WpfKeys = System.Windows.Input.Key;
using WpfModifierKeys = System.Windows.Input.ModifierKeys;

namespace JetBrains.Standalone.TextControl.TextControl {
    internal static class KeyHelper {
        public static WinFormsKeys ToWinFormKeys(this WpfKeys winFormKey, WpfModifierKeys keyStates) {
            // The WPF key is mapped to its Win32 virtual-key code, which is then cast to Keys.
            // Alt, Shift and Control are OR'd in; other modifiers are dropped. Example: Key.A with
            // Control and Shift gives Keys.A | Keys.Shift | Keys.Control.
            var retFormKey = (WinFormsKeys)KeyInterop.VirtualKeyFromKey(winFormKey);

            if ((keyStates & WpfModifierKeys.Alt) != 0)
                retFormKey = retFormKey | WinFormsKeys.Alt;

            if ((keyStates & WpfModifierKeys.Shift) != 0)
                retFormKey = retFormKey | WinFormsKeys.Shift;

            if ((keyStates & WpfModifierKeys.Control) != 0)
                retFormKey = retFormKey | WinFormsKeys.Control;

            return retFormKey;
        }
    }
}
