// Stand-in for the platform's builder of the keyed entries of a bulb menu.
using System.Collections.Generic;
using System.Linq;

namespace JetBrains.UI.BulbMenu
{
  public class BulbKeysBuilder
  {
    public IList<BulbMenuItem> BuildMenuKeys(IEnumerable<BulbMenuItem> items) => items.ToList();
  }
}
