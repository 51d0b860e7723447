// Stand-in for Actipro's document of a syntax editor.
using ActiproSoftware.Text;

namespace ActiproSoftware.Windows.Controls.SyntaxEditor
{
  public interface IEditorDocument : ICodeDocument
  {
  }
}
