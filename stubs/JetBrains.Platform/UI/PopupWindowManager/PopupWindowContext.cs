// Stand-in for the platform's context of a popup window: its layouter.
using System;
using JetBrains.Application.UI.PopupLayout;
using JetBrains.DataFlow;

namespace JetBrains.UI.PopupWindowManager
{
  public class PopupWindowContext : IPopupWindowContext
  {
    public PopupWindowLayouter Layouter { get; private set; }

    public PopupWindowContext OverrideLayouter(Lifetime lifetime, Func<Lifetime, PopupWindowLayouter> layouter)
      => new PopupWindowContext { Layouter = layouter(lifetime) };

    IPopupWindowContext IPopupWindowContext.OverrideLayouter(Lifetime lifetime, Func<Lifetime, PopupWindowLayouter> layouter) => OverrideLayouter(lifetime, layouter);
  }
}
