// Stand-in for the platform's bulb menu (plain: it shows nothing here).
using System.Collections.Generic;
using JetBrains.Application;
using JetBrains.Application.UI.PopupLayout;

namespace JetBrains.UI.BulbMenu
{
  [ShellComponent]
  public class BulbMenuComponent
  {
    public void ShowBulbMenu(IList<BulbMenuItem> keys, PopupWindowContextSource contextSource)
    {
    }
  }
}
