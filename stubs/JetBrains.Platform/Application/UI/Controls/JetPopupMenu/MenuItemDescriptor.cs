// Stand-in for the platform's popup menu item that a presenter fills: what it stands for, its texts, icons and style.
using JetBrains.UI.Icons;
using JetBrains.UI.RichText;

namespace JetBrains.Application.UI.Controls.JetPopupMenu
{
  public class MenuItemDescriptor : IMenuItemDescriptor
  {
    public object Tag { get; set; }
    public RichText Text { get; set; }
    public IconId Icon { get; set; }
    public MenuItemStyle Style { get; set; }
    public RichText ShortcutText { get; set; }
    public IconId TailGlyph { get; set; }

    /// <summary>How a plain list shows the item: its text, then its shortcut-side text.</summary>
    public override string ToString() => ShortcutText == null ? Text?.Text : Text?.Text + "  " + ShortcutText.Text;
  }
}
