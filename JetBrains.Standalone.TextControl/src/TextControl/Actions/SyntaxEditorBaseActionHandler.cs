/*
 * Base handler that routes a WPF RoutedCommand to a syntax editor's visual element.
 * GetRoutedElement returns null when the context has no SyntaxEditorTextControl, or when the
 * document is read-only and the handler was not created as available on read-only documents.
 */
using System.Windows;
using System.Windows.Input;
using ActiproSoftware.Windows.Controls.SyntaxEditor;
using JetBrains.Application;
using JetBrains.Application.DataContext;
using JetBrains.Standalone.Shell.ActionManagement;
using JetBrains.TextControl;
using JetBrains.TextControl.DataContext;

namespace JetBrains.Standalone.TextControl.TextControl.Actions
{
  public class SyntaxEditorBaseActionHandler : RoutedCommandActionHandler
  {
    private readonly bool myAvailableOnReadonly;

    protected SyntaxEditorBaseActionHandler(RoutedCommand routedUiCommand, bool availableOnReadonly, bool hideIfDisabled) : base(routedUiCommand, hideIfDisabled)
    { myAvailableOnReadonly = availableOnReadonly; }

    /// <summary>
    /// Passes false for hideIfDisabled.
    /// </summary>
    protected SyntaxEditorBaseActionHandler(RoutedCommand routedUiCommand, bool availableOnReadonly) : this(routedUiCommand, availableOnReadonly, false)
    { myAvailableOnReadonly = availableOnReadonly; }

    protected override UIElement GetRoutedElement(IDataContext context)
    {
      var textControl = context.GetData(TextControlDataConstants.TEXT_CONTROL) as SyntaxEditorTextControl;
      if (textControl == null)
        return null;
      // Example: a handler created with availableOnReadonly false gets null for a read-only
      // document.
      if (!myAvailableOnReadonly && textControl.SyntaxEditor.IsDocumentReadOnly)
        return null;
      return textControl.VisualElement;
    }
  }
}
