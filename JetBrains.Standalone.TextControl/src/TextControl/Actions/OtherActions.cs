/*
 * Print, Print Preview and Quick Find share one Update rule: visible when there is no text control
 * or a SyntaxEditorTextControl, and enabled only for a SyntaxEditorTextControl. The print actions
 * call the editor's print and print preview dialogs. Quick Find shows the QuickFindManager
 * component.
 */
using JetBrains.ActionManagement;
using JetBrains.Application;
using JetBrains.Application.DataContext;
using JetBrains.TextControl;
using JetBrains.TextControl.DataContext;
using JetBrains.UI.ActionsRevised;
using JetBrains.Application.UI.ActionsRevised.Menu;

namespace JetBrains.Standalone.TextControl.TextControl.Actions
{
  [Action("&Print...", Id = 8350)]
  public class TextControlPrintActionHandler : IExecutableAction
  {
    public bool Update(IDataContext context, ActionPresentation presentation, DelegateUpdate nextUpdate)
    {
      var textControl = context.GetData(TextControlDataConstants.TEXT_CONTROL);
      // Cases: no text control means visible but disabled; another text control type means hidden;
      // a SyntaxEditorTextControl means visible and enabled.
      presentation.Visible = textControl == null || textControl is SyntaxEditorTextControl;
      return textControl is SyntaxEditorTextControl;
    }

    public void Execute(IDataContext context, DelegateExecute nextExecute)
    {
      // Execute fetches the control again and checks its type before use.
      var syntaxEditorTextControl = context.GetData(TextControlDataConstants.TEXT_CONTROL) as SyntaxEditorTextControl;
      if (syntaxEditorTextControl != null)
        syntaxEditorTextControl.SyntaxEditor.ShowPrintDialog();
    }
  }

  [Action("Print Pre&view...", Id = 7947)]
  public class TextControlPrintPreviewActionHandler : IExecutableAction
  {
    public bool Update(IDataContext context, ActionPresentation presentation, DelegateUpdate nextUpdate)
    {
      var textControl = context.GetData(TextControlDataConstants.TEXT_CONTROL);
      presentation.Visible = textControl == null || textControl is SyntaxEditorTextControl;
      return textControl is SyntaxEditorTextControl;
    }

    public void Execute(IDataContext context, DelegateExecute nextExecute)
    {
      var syntaxEditorTextControl = context.GetData(TextControlDataConstants.TEXT_CONTROL) as SyntaxEditorTextControl;
      if (syntaxEditorTextControl != null)
        syntaxEditorTextControl.SyntaxEditor.ShowPrintPreviewDialog();
    }
  }

  [Action("Quick &Find", VsShortcuts = new[] { "Control+F" }, IdeaShortcuts = new[] { "Control+F" }, Id = 3650)]
  public class QuickFindActionHandler : IExecutableAction
  {
    public bool Update(IDataContext context, ActionPresentation presentation, DelegateUpdate nextUpdate)
    {
      var textControl = context.GetData(TextControlDataConstants.TEXT_CONTROL);
      presentation.Visible = textControl == null || textControl is SyntaxEditorTextControl;
      return textControl is SyntaxEditorTextControl;
    }

    public void Execute(IDataContext context, DelegateExecute nextExecute)
    {
      // Does not use the text control here; availability comes from Update.
      context.GetComponent<QuickFindManager>().Show();
    }
  }
}
