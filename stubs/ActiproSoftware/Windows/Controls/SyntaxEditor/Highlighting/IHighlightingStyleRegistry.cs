// Stand-in for Actipro's registry of highlighting styles by classification type.
namespace ActiproSoftware.Windows.Controls.SyntaxEditor.Highlighting
{
  public interface IHighlightingStyleRegistry
  {
  }
}
