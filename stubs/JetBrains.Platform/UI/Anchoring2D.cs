// Stand-in for the platform's placement of a popup beside its anchor along both axes.
using JetBrains.UI.PopupWindowManager;

namespace JetBrains.UI
{
  public struct Anchoring2D
  {
    /// <summary>The popup's top-left corner on the anchor's top-left corner.</summary>
    public static readonly Anchoring2D TopLeft = new Anchoring2D(Anchoring.Same_Flush, Anchoring.Same_Flush);

    public Anchoring2D(Anchoring horizontal, Anchoring vertical)
    {
      Horizontal = horizontal;
      Vertical = vertical;
    }

    public Anchoring Horizontal { get; }
    public Anchoring Vertical { get; }
  }
}
