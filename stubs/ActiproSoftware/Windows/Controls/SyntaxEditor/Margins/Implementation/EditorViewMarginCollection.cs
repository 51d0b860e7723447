// Stand-in for Actipro's margins of an editor view.
using System.Collections.ObjectModel;

namespace ActiproSoftware.Windows.Controls.SyntaxEditor.Margins.Implementation
{
  public class EditorViewMarginCollection : Collection<IEditorViewMargin>, IEditorViewMarginCollection
  {
  }
}
