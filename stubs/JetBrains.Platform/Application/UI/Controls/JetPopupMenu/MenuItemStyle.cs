// Stand-in for the platform's style of a popup menu item.
using System;

namespace JetBrains.Application.UI.Controls.JetPopupMenu
{
  [Flags]
  public enum MenuItemStyle
  {
    None = 0,
    Enabled = 1
  }
}
