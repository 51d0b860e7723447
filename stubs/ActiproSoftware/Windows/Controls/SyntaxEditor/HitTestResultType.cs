// Stand-in for Actipro's kind of place that a hit test found.
namespace ActiproSoftware.Windows.Controls.SyntaxEditor
{
  public enum HitTestResultType
  {
    None,
    CharacterText,
    VirtualSpace,
    VirtualSpaceCharacterText,
    ViewMarginVirtualSpace,
    ViewMargin
  }
}
