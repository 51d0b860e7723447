// Stand-in for the platform's request for the tooltip of a WPF element.
using System;
using System.Windows;
using JetBrains.UI.Tooltips;

namespace JetBrains.UI.Avalon.Tooltips
{
  public class GetJetTooltipEventArgs : EventArgs
  {
    public bool Handled { get; set; }

    public UIElement Element { get; private set; }

    public TooltipInfo Tooltip { get; private set; }

    public void SetTooltip(UIElement element, TooltipInfo tooltip)
    {
      Element = element;
      Tooltip = tooltip;
    }
  }
}
