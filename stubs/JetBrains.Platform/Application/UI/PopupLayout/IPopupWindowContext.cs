// Stand-in for the platform's context of a popup window: where and how it is laid out.
using System;
using JetBrains.DataFlow;
using JetBrains.UI.PopupWindowManager;

namespace JetBrains.Application.UI.PopupLayout
{
  public interface IPopupWindowContext
  {
    /// <summary>The same context, laid out by the layouter made for each layout's lifetime.</summary>
    IPopupWindowContext OverrideLayouter(Lifetime lifetime, Func<Lifetime, PopupWindowLayouter> layouter);
  }
}
