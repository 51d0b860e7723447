// Stand-in for the platform's context of a popup window: its layouter.
using System;
using JetBrains.DataFlow;

namespace JetBrains.UI.PopupWindowManager
{
  public class PopupWindowContext
  {
    public PopupWindowLayouter Layouter { get; private set; }

    public PopupWindowContext OverrideLayouter(Lifetime lifetime, Func<Lifetime, PopupWindowLayouter> layouter)
      => new PopupWindowContext { Layouter = layouter(lifetime) };
  }
}
