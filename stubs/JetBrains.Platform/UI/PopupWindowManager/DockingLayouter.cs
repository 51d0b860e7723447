// Stand-in for the platform's layouter that docks a popup beside an anchoring rectangle.
using System.Collections.Generic;
using JetBrains.DataFlow;

namespace JetBrains.UI.PopupWindowManager
{
  public class DockingLayouter : PopupWindowLayouter
  {
    public DockingLayouter(Lifetime lifetime, IAnchoringRect anchor, IList<Anchoring2D> anchorings, double margin, bool snap)
    {
      Anchor = anchor;
      Anchorings = anchorings;
    }

    public IAnchoringRect Anchor { get; }
    public IList<Anchoring2D> Anchorings { get; }
  }
}
