// Stand-in for Actipro's visibility of a laid-out line.
namespace ActiproSoftware.Windows.Controls.SyntaxEditor
{
  public enum TextViewLineVisibility
  {
    Visible,
    PartiallyVisible,
    Hidden
  }
}
