// Stand-in for Actipro's maker of the margins of each editor view.
namespace ActiproSoftware.Windows.Controls.SyntaxEditor.Margins
{
  public interface IEditorViewMarginFactory
  {
    IEditorViewMarginCollection CreateMargins(IEditorView view);
  }
}
