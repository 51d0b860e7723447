// Stand-in for Actipro's laid-out line of an editor view.
namespace ActiproSoftware.Windows.Controls.SyntaxEditor
{
  public interface ITextViewLine
  {
  }
}
