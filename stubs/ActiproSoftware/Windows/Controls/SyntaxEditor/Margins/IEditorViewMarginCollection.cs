// Stand-in for Actipro's margins of an editor view.
using System.Collections.Generic;

namespace ActiproSoftware.Windows.Controls.SyntaxEditor.Margins
{
  public interface IEditorViewMarginCollection : ICollection<IEditorViewMargin>
  {
  }
}
