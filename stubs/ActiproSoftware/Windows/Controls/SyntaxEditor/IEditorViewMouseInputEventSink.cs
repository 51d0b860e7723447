// Stand-in for Actipro's language service that hears the mouse over an editor view.
using System.Windows.Input;

namespace ActiproSoftware.Windows.Controls.SyntaxEditor
{
  public interface IEditorViewMouseInputEventSink
  {
    void NotifyMouseMove(IEditorView view, MouseEventArgs e);
    void NotifyMouseDown(IEditorView view, MouseButtonEventArgs e);
    void NotifyMouseUp(IEditorView view, MouseButtonEventArgs e);
    void NotifyMouseEnter(IEditorView view, MouseEventArgs e);
    void NotifyMouseHover(IEditorView view, MouseEventArgs e);
    void NotifyMouseLeave(IEditorView view, MouseEventArgs e);
    void NotifyMouseWheel(IEditorView view, MouseWheelEventArgs e);
  }
}
