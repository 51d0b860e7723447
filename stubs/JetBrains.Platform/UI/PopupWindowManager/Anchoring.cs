// Stand-in for the platform's ways of placing a popup beside its anchor along one axis.
namespace JetBrains.UI.PopupWindowManager
{
  public enum Anchoring
  {
    Opposite_Extend,
    Opposite_Flush,
    Same_Flush
  }
}
