// Stand-in for Actipro's margin of an editor view.
using System.Collections.Generic;
using System.Windows;
using ActiproSoftware.Text.Utility;

namespace ActiproSoftware.Windows.Controls.SyntaxEditor.Margins
{
  public interface IEditorViewMargin
  {
    string Key { get; }
    IEnumerable<Ordering> Orderings { get; }
    FrameworkElement VisualElement { get; }
    EditorViewMarginPlacement Placement { get; }
  }
}
