// Stand-in for the platform's source of the place where a popup opens.
using System;
using JetBrains.DataFlow;
using JetBrains.UI.PopupWindowManager;

namespace JetBrains.Application.UI.PopupLayout
{
  public class PopupWindowContextSource
  {
    public PopupWindowContextSource() { }

    public PopupWindowContextSource(Func<Lifetime, PopupWindowContext> create) { Create = create; }

    public Func<Lifetime, PopupWindowContext> Create { get; }
  }
}
