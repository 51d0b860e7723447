/*
 * Go to Line command: asks for a 1-based line number in a validated prompt and moves the caret to
 * column 0 of that line.
 */
using System;
using JetBrains.ActionManagement;
using JetBrains.Application.DataContext;
using JetBrains.Application.Interop.NativeHook;
using JetBrains.DocumentModel;
using JetBrains.TextControl;
using JetBrains.TextControl.DataContext;
using JetBrains.UI.ActionsRevised;
using JetBrains.Application.UI.Components;
using JetBrains.UI.CommonDialogs;
using JetBrains.UI.Validation;
using JetBrains.Util;
using JetBrains.Util.dataStructures.TypedIntrinsics;
using JetBrains.Util.Logging;
using JetBrains.Application.UI.ActionsRevised.Menu;

namespace JetBrains.Standalone.TextControl.TextControl.Actions
{
  [Action("&Go to Line…",
    Id = 3246,
    VsShortcuts = new[]{"Control+G"},
    IdeaShortcuts = new[]{"Control+G"})]
  public class GotoLineActionHandler : IExecutableAction
  {
    public bool Update(IDataContext context, ActionPresentation presentation, DelegateUpdate nextUpdate)
    {
      // Enabled only when the data context holds a text control.
      return context.CheckAllNotNull(TextControlDataConstants.TEXT_CONTROL);
    }

    public void Execute(IDataContext context, DelegateExecute nextExecute)
    {
      DocumentCoords coords;
      var textControl = context.GetData(TextControlDataConstants.TEXT_CONTROL);
      if (textControl == null)
        return;

      var lineCount = textControl.Document.GetLineCount();
      // A document with zero lines opens no prompt.
      if (lineCount <= Int32<DocLine>.O)
        return;

      // Returns null for valid input and an error message otherwise. Example for a 120-line
      // document: "abc" is not an integer, "0" is below 1, "121" is above 120, and "45" returns
      // null.
      Func<string, string> validator = s =>
        {
          Int32<DocLine> lineNumber;
          if (!Int32<DocLine>.TryParse(s, out lineNumber))
          {
            return "The line number is not a valid integer.";
          }
          if (lineNumber < Int32<DocLine>.I)
          {
            return "The line number must not be below 1.";
          }
          if (lineNumber > lineCount)
          {
            return string.Format("The line number must not be above the total number of document lines {0:N0}.", lineCount);
          }
          return null;
        };
      Int32<DocLine> gotoLine;
      // The prompt's initial value is the caret's current line.
      using (var dlg = new PromptWinForm(null, "Go to Line",
        string.Format("Line number (1 - {0:N0})", lineCount),
        textControl.Caret.Position.Value.ToDocLineColumn().Line.ToString(), validator,
        context.GetComponent<IWindowsHookManager>(), context.GetComponent<FormValidators>(),
        context.GetComponent<IUIApplication>())
        )
      {
        // Cancelling returns without moving the caret.
        if (!dlg.ShowDialog())
          return;
        gotoLine = Int32<DocLine>.Parse(dlg.Value);
      }
      coords = new DocumentCoords(gotoLine.Minus1(), Int32<DocColumn>.O);
        // Any exception from moving the caret is caught and ignored.
        Logger.CatchIgnore(() => textControl.Caret.MoveTo(textControl.Coords.FromDocLineColumn(coords), CaretVisualPlacement.Generic));
    }
  }
}
