// Stand-in for Actipro's window switcher of a dock site (Ctrl+Tab), with the key gestures that open it.
using System.Windows.Controls;
using System.Windows.Input;

namespace ActiproSoftware.Windows.Controls.Docking.Switching
{
  public class Switcher : Control
  {
    public bool IsOpen { get; private set; }

    public KeyGesture SelectNextDocumentKeyGesture { get; set; } = new KeyGesture(Key.Tab, ModifierKeys.Control);
    public KeyGesture SelectPreviousDocumentKeyGesture { get; set; } = new KeyGesture(Key.Tab, ModifierKeys.Control | ModifierKeys.Shift);
    public KeyGesture SelectNextToolWindowKeyGesture { get; set; } = new KeyGesture(Key.Tab, ModifierKeys.Alt);
    public KeyGesture SelectPreviousToolWindowKeyGesture { get; set; } = new KeyGesture(Key.Tab, ModifierKeys.Alt | ModifierKeys.Shift);

    public void Close() => IsOpen = false;
  }
}
