// Stand-in for Actipro's result of a search: the range found.
using ActiproSoftware.Text;

namespace ActiproSoftware.Windows.Controls.SyntaxEditor
{
  public interface IEditorSearchResult
  {
    TextRange TextRange { get; }
  }
}
