// Stand-in for Actipro's outlining step for a token.
namespace ActiproSoftware.Windows.Controls.SyntaxEditor.Outlining
{
  public enum OutliningNodeAction
  {
    None,
    Start,
    End
  }
}
