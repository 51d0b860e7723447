// Stand-in for Actipro's view of a text.
namespace ActiproSoftware.Windows.Controls.SyntaxEditor
{
  public interface ITextView
  {
  }
}
