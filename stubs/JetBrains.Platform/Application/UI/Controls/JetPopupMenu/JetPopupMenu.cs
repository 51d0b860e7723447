// Stand-in for the platform's popup menu: the items set on it.
using System.Collections.Generic;
using JetBrains.Annotations;

namespace JetBrains.Application.UI.Controls.JetPopupMenu
{
  public class JetPopupMenu
  {
    /// <summary>Where the caption of a menu sits in its window.</summary>
    public static readonly System.Windows.Point CaptionLocation = new System.Windows.Point(0, 0);

    [NotNull] public IList<SimpleMenuItem> Items { get; private set; } = new SimpleMenuItem[0];

    public void SetItems([NotNull] params SimpleMenuItem[] items) => Items = items;
  }
}
