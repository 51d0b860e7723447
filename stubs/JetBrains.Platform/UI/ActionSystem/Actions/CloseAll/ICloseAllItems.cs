// Stand-in for the platform's "close all" list: the tabs of a group, and closing some of them.
using System.Collections.Generic;
using JetBrains.DataStructures;

namespace JetBrains.UI.ActionSystem.Actions.CloseAll
{
  public interface ICloseAllItems
  {
    IJetReadOnlyList<ICloseAllItem> Items { get; }

    void QueryClose(IEnumerable<ICloseAllItem> items);
  }
}
