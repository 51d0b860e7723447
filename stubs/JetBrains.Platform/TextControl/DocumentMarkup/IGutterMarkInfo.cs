// Stand-in for the platform's menu behind a gutter mark.
using System.Collections.Generic;
using JetBrains.UI.BulbMenu;

namespace JetBrains.TextControl.DocumentMarkup
{
  public interface IGutterMarkInfo
  {
    IEnumerable<BulbMenuItem> CollectAllBulbMenuItems();
  }
}
