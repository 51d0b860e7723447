// Stand-in for Actipro's placement of a margin of an editor view.
namespace ActiproSoftware.Windows.Controls.SyntaxEditor.Margins
{
  public enum EditorViewMarginPlacement
  {
    Left,
    Top,
    Right,
    Bottom,
    RightAdjacentOuter
  }
}
