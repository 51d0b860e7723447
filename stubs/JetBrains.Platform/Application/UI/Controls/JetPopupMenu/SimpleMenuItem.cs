// Stand-in for the platform's popup menu item: a text, an icon and what a click does; or a separator.
using System;
using JetBrains.Annotations;
using JetBrains.UI.Icons;

namespace JetBrains.Application.UI.Controls.JetPopupMenu
{
  public class SimpleMenuItem
  {
    public SimpleMenuItem([CanBeNull] string text, [CanBeNull] IconId icon, [CanBeNull] Action clicked)
    {
      Text = text;
      Icon = icon;
      Clicked = clicked;
    }

    [CanBeNull] public string Text { get; }
    [CanBeNull] public IconId Icon { get; }
    [CanBeNull] public Action Clicked { get; }

    [NotNull] public static SimpleMenuItem CreateSeparator() => new SimpleMenuItem(null, null, null);
  }
}
