// Stand-in for the platform's tooltip: a text over a rectangle.
using System.Windows;

namespace JetBrains.UI.Tooltips
{
  public class TooltipInfo
  {
    public TooltipInfo(RichText.RichText text, Rect rect)
    {
      Text = text;
      Rect = rect;
    }

    public RichText.RichText Text { get; }
    public Rect Rect { get; }
  }
}
