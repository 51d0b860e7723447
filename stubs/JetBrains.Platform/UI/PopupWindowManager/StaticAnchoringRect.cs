// Stand-in for the platform's anchoring rectangle that never moves.
using System.Windows;
using JetBrains.DataFlow;

namespace JetBrains.UI.PopupWindowManager
{
  public class StaticAnchoringRect : IAnchoringRect
  {
    public StaticAnchoringRect(Lifetime lifetime, Rect rect)
    {
      Rectangle = new Property<Rect>("StaticAnchoringRect.Rectangle", rect);
    }

    public IProperty<Rect> Rectangle { get; }

    public TransformedAnchoringRect Transform(Lifetime lifetime, Vector offset) => new TransformedAnchoringRect(lifetime, this, offset);
  }
}
