// Stand-in for the platform's description of a popup menu item: what it stands for, its texts, icons and style.
using JetBrains.UI.Icons;
using JetBrains.UI.RichText;

namespace JetBrains.Application.UI.Controls.JetPopupMenu
{
  public interface IMenuItemDescriptor
  {
    object Tag { get; set; }
    RichText Text { get; set; }
    IconId Icon { get; set; }
    MenuItemStyle Style { get; set; }
    RichText ShortcutText { get; set; }
    IconId TailGlyph { get; set; }
  }
}
