// Stand-in for the platform's placement of a popup beside its anchor along both axes.
namespace JetBrains.UI.PopupWindowManager
{
  public struct Anchoring2D
  {
    public Anchoring2D(Anchoring horizontal, Anchoring vertical)
    {
      Horizontal = horizontal;
      Vertical = vertical;
    }

    public Anchoring Horizontal { get; }
    public Anchoring Vertical { get; }
  }
}
