// Stand-in for the platform's anchoring rectangle that follows another one, moved by an offset.
using System.Windows;
using JetBrains.DataFlow;

namespace JetBrains.UI.PopupWindowManager
{
  public class TransformedAnchoringRect : IAnchoringRect
  {
    public TransformedAnchoringRect(Lifetime lifetime, IAnchoringRect source, Vector offset)
    {
      Rectangle = new Property<Rect>("TransformedAnchoringRect.Rectangle", Rect.Offset(source.Rectangle.Value, offset));
      source.Rectangle.Advise(lifetime, rect => Rectangle.Value = Rect.Offset(rect, offset));
    }

    public IProperty<Rect> Rectangle { get; }
  }
}
