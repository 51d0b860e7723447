// Stand-in for the platform's popup menu: the items set on it.
using System.Collections.Generic;
using JetBrains.Annotations;

namespace JetBrains.Application.UI.Controls.JetPopupMenu
{
  public class JetPopupMenu
  {
    [NotNull] public IList<SimpleMenuItem> Items { get; private set; } = new SimpleMenuItem[0];

    public void SetItems([NotNull] params SimpleMenuItem[] items) => Items = items;
  }
}
