// Stand-in for Actipro's results of a search.
using System.Collections.Generic;

namespace ActiproSoftware.Windows.Controls.SyntaxEditor
{
  public interface IEditorSearchResultSet
  {
    IEditorSearchOptions Options { get; }
    IList<IEditorSearchResult> Results { get; }
  }
}
