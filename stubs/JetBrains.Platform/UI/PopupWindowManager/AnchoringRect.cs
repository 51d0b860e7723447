// Stand-in for the platform's anchoring rectangle set by its owner.
using System.Windows;
using JetBrains.DataFlow;

namespace JetBrains.UI.PopupWindowManager
{
  public class AnchoringRect : IAnchoringRect
  {
    public AnchoringRect(Lifetime lifetime) { }

    public IProperty<Rect> Rectangle { get; } = new Property<Rect>("AnchoringRect.Rectangle", Rect.Empty);

    /// <summary>The rectangle moved by the offset, following this one.</summary>
    public IAnchoringRect Transform(Lifetime lifetime, Vector offset)
    {
      var moved = new AnchoringRect(lifetime);
      Rectangle.Change.Advise(lifetime, args => moved.Rectangle.Value = Rect.Offset(args.New, offset));
      return moved;
    }
  }
}
