/*
 * Forwards Actipro editor mouse moves, presses and releases to the MouseMove, MouseDown and
 * MouseUp signals of the SyntaxEditorTextControl attached to the view, and ignores enter, hover,
 * leave and wheel events. The provider registers one new sink instance with each syntax language
 * it is given.
 */
using System;
using System.Windows.Input;
using ActiproSoftware.Windows.Controls.SyntaxEditor;
using JetBrains.Application;
using JetBrains.Standalone.TextControl.Services.Syntax;
using JetBrains.TextControl;
using JetBrains.Util.Logging;

namespace JetBrains.Standalone.TextControl.TextControl.Services.MouseInput
{
  [ShellComponent]
  public class SyntaxEditorMouseInputEventSinkServiceProvider : ISyntaxLanguageServiceProvider
  {
    public void RegisterServices(ActiproSoftware.Text.ISyntaxLanguage syntaxLanguage)
    {
      syntaxLanguage.RegisterService(new SyntaxEditorMouseInputEventSink());
    }
  }

  public class SyntaxEditorMouseInputEventSink : IEditorViewMouseInputEventSink
  {
    public void NotifyMouseMove(IEditorView view, MouseEventArgs ea)
    {
      WithTextControlMouseEventArgs(view,
        (control, args) => control.MouseMove.Fire(args));
    }

    public void NotifyMouseDown(IEditorView view, MouseButtonEventArgs ea)
    {
      WithTextControlMouseEventArgs(view,
        (control, args) => control.MouseDown.Fire(args));
    }

    public void NotifyMouseUp(IEditorView view, MouseButtonEventArgs ea)
    {
      WithTextControlMouseEventArgs(view,
        (control, args) => control.MouseUp.Fire(args));
    }

    public void NotifyMouseEnter(IEditorView view, MouseEventArgs ea)
    {
    }

    public void NotifyMouseHover(IEditorView view, MouseEventArgs ea)
    {
    }

    public void NotifyMouseLeave(IEditorView view, MouseEventArgs ea)
    {
    }

    public void NotifyMouseWheel(IEditorView view, MouseWheelEventArgs ea)
    {
    }
    
    /// <summary>
    /// The control is read from the view's properties under its type key. Views without one, or a
    /// pointer that is not over the control, fire nothing. Arguments are built from the current
    /// pointer position and state rather than from the Actipro event, and Logger.Catch logs
    /// failures instead of letting them reach the editor.
    /// </summary>
    private void WithTextControlMouseEventArgs(IEditorView view, Action<SyntaxEditorTextControl, TextControlMouseEventArgs> action)
    {
      Logger.Catch(() =>
      {
        SyntaxEditorTextControl control;
        if (!view.Properties.TryGetValue(typeof(SyntaxEditorTextControl), out control) || control == null) { return; }

        var args = TextControlMouseEventArgs.FromCurrentPositionAndStateIfOverTextControl(control);
        if (args == null) { return; }

        action(control, args);
      });
    }
  }
}
