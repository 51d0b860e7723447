// Stand-in for Actipro's document of a syntax editor.
using ActiproSoftware.Text.Implementation;

namespace ActiproSoftware.Windows.Controls.SyntaxEditor
{
  public class EditorDocument : CodeDocument, IEditorDocument
  {
  }
}
