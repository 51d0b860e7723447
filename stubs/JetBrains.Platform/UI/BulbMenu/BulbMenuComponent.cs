// Stand-in for the platform's bulb menu: where WPF loads, a plain WPF context menu of the items at the mouse, each running
// its item (a single item that asks for it runs at once); under Mono nothing is shown.
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using JetBrains.Application;
using JetBrains.Application.Environment;
using JetBrains.Application.UI.PopupLayout;

namespace JetBrains.UI.BulbMenu
{
  [ShellComponent]
  public class BulbMenuComponent
  {
    public void ShowBulbMenu(IList<BulbMenuItem> keys, PopupWindowContextSource contextSource)
    {
      if (keys.Count == 1 && keys[0].AutoExecuteSingleItem)
        keys[0].ExecutableItem.Execute();
      else if (WpfHost.Loads)
        ShowWpf(keys);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void ShowWpf(IList<BulbMenuItem> keys)
    {
      var menu = new System.Windows.Controls.ContextMenu { Placement = System.Windows.Controls.Primitives.PlacementMode.MousePoint };
      foreach (var key in keys)
      {
        var item = new System.Windows.Controls.MenuItem { Header = key.Text };
        item.Click += (sender, args) => key.ExecutableItem.Execute();
        menu.Items.Add(item);
      }
      menu.IsOpen = true;
    }
  }
}
