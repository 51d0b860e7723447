// Stand-in for Actipro's word-wrap modes.
namespace ActiproSoftware.Windows.Controls.SyntaxEditor
{
  public enum WordWrapMode
  {
    None,
    Word,
    Character
  }
}
