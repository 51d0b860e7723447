// Stand-in for the platform's bulb menu: where WPF loads, a plain WPF context menu of the items at the mouse, each running
// its item (a single item that asks for it runs at once); under Mono nothing is shown.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using JetBrains.Application;
using JetBrains.Application.Environment;
using JetBrains.Application.UI.PopupLayout;
using JetBrains.UI.ActionSystem.ActionBar;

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
      => ActionBarItems.ShowAtMouse(keys.Select(key => new KeyValuePair<string, Action>(key.Text, key.ExecutableItem.Execute)));
  }
}
