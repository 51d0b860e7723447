/*
 * Routes text-control editing actions to the Actipro SyntaxEditor's own WPF routed commands. The
 * constructor fills a table that maps each action type to a RoutedCommand. Update and Execute both
 * look up the action's runtime type in that table and run CanExecute or Execute against the
 * editor's visual element. GetRoutedElement supplies that element only when the data context holds
 * a SyntaxEditorTextControl whose window has focus. With no such element, Update reports the
 * action hidden and unavailable and Execute does nothing, while an unmapped action type is logged
 * as an error; neither method calls the nextUpdate or nextExecute delegate.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using ActiproSoftware.Windows.Controls.SyntaxEditor;
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.Application.CommandProcessing;
using JetBrains.Application.DataContext;
using JetBrains.ActionManagement;
using JetBrains.TextControl;
using JetBrains.TextControl.Actions;
using JetBrains.TextControl.Actions.Adapters;
using JetBrains.TextControl.DataContext;
using JetBrains.Util.Logging;
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.ActionsRevised.Handlers;

namespace JetBrains.Standalone.TextControl.TextControl.Actions
{
  [ShellComponent]
  internal class StandaloneTextControlActionExecuter : TextControlActionExecuterImpl
  {
    /// <summary>
    /// Keyed by the exact runtime type of an action, filled once in the constructor and only read
    /// afterwards, so a subclass of a mapped action type finds no entry.
    /// </summary>
    private readonly Dictionary<Type, RoutedCommand> myCommands = new Dictionary<Type, RoutedCommand>();

    public StandaloneTextControlActionExecuter([NotNull] TextControlActionsScheme scheme,
                                               [CanBeNull] IActionHandlers handlers,
                                               [CanBeNull] ICommandProcessor commandProcessor) : base(scheme, handlers, commandProcessor)
    {
      // Dictionary.Add throws on a duplicate key, so each action type may be listed only once;
      // each plain movement action maps to a Move command and its _Selection twin to the matching
      // Select command.
      myCommands.Add(typeof(TextControl_Backspace), ActiproSoftware.Windows.Controls.SyntaxEditor.EditorCommands.Backspace);
      myCommands.Add(typeof(TextControl_Copy), ActiproSoftware.Windows.Controls.SyntaxEditor.EditorCommands.CopyToClipboard);
      myCommands.Add(typeof(TextControl_Cut), ActiproSoftware.Windows.Controls.SyntaxEditor.EditorCommands.CutToClipboard);
      myCommands.Add(typeof(TextControl_Delete), ActiproSoftware.Windows.Controls.SyntaxEditor.EditorCommands.Delete);
      myCommands.Add(typeof(TextControl_DocumentEnd), ActiproSoftware.Windows.Controls.SyntaxEditor.EditorCommands.MoveToDocumentEnd);
      myCommands.Add(typeof(TextControl_DocumentEnd_Selection), ActiproSoftware.Windows.Controls.SyntaxEditor.EditorCommands.SelectToDocumentEnd);
      myCommands.Add(typeof(TextControl_DocumentHome), ActiproSoftware.Windows.Controls.SyntaxEditor.EditorCommands.MoveToDocumentStart);
      myCommands.Add(typeof(TextControl_DocumentHome_Selection), ActiproSoftware.Windows.Controls.SyntaxEditor.EditorCommands.SelectToDocumentStart);
      myCommands.Add(typeof(TextControl_Down), ActiproSoftware.Windows.Controls.SyntaxEditor.EditorCommands.MoveDown);
      myCommands.Add(typeof(TextControl_Down_Selection), ActiproSoftware.Windows.Controls.SyntaxEditor.EditorCommands.SelectDown);
      myCommands.Add(typeof(TextControl_End), ActiproSoftware.Windows.Controls.SyntaxEditor.EditorCommands.MoveToLineEnd);
      myCommands.Add(typeof(TextControl_End_Selection), ActiproSoftware.Windows.Controls.SyntaxEditor.EditorCommands.SelectToLineEnd);
      myCommands.Add(typeof(TextControl_Enter), ActiproSoftware.Windows.Controls.SyntaxEditor.EditorCommands.InsertLineBreak);
      myCommands.Add(typeof(TextControl_Home), ActiproSoftware.Windows.Controls.SyntaxEditor.EditorCommands.MoveToLineStart);
      myCommands.Add(typeof(TextControl_Home_Selection), ActiproSoftware.Windows.Controls.SyntaxEditor.EditorCommands.SelectToLineStart);
      myCommands.Add(typeof(TextControl_Left), ActiproSoftware.Windows.Controls.SyntaxEditor.EditorCommands.MoveLeft);
      myCommands.Add(typeof(TextControl_Left_Selection), ActiproSoftware.Windows.Controls.SyntaxEditor.EditorCommands.SelectLeft);
      myCommands.Add(typeof(TextControl_NextWord), ActiproSoftware.Windows.Controls.SyntaxEditor.EditorCommands.MoveToNextWord);
      myCommands.Add(typeof(TextControl_NextWord_Selection), ActiproSoftware.Windows.Controls.SyntaxEditor.EditorCommands.SelectToNextWord);
      myCommands.Add(typeof(TextControl_PageDown), ActiproSoftware.Windows.Controls.SyntaxEditor.EditorCommands.MovePageDown);
      myCommands.Add(typeof(TextControl_PageDown_Selection), ActiproSoftware.Windows.Controls.SyntaxEditor.EditorCommands.SelectPageDown);
      myCommands.Add(typeof(TextControl_PageUp), ActiproSoftware.Windows.Controls.SyntaxEditor.EditorCommands.MovePageUp);
      myCommands.Add(typeof(TextControl_PageUp_Selection), ActiproSoftware.Windows.Controls.SyntaxEditor.EditorCommands.SelectPageUp);
      myCommands.Add(typeof(TextControl_Paste), ActiproSoftware.Windows.Controls.SyntaxEditor.EditorCommands.PasteFromClipboard);
      myCommands.Add(typeof(TextControl_PrevWord), ActiproSoftware.Windows.Controls.SyntaxEditor.EditorCommands.MoveToPreviousWord);
      myCommands.Add(typeof(TextControl_PrevWord_Selection), ActiproSoftware.Windows.Controls.SyntaxEditor.EditorCommands.SelectToPreviousWord);
      myCommands.Add(typeof(TextControl_Redo), ActiproSoftware.Windows.Controls.SyntaxEditor.EditorCommands.Redo);
      myCommands.Add(typeof(TextControl_Right), ActiproSoftware.Windows.Controls.SyntaxEditor.EditorCommands.MoveRight);
      myCommands.Add(typeof(TextControl_Right_Selection), ActiproSoftware.Windows.Controls.SyntaxEditor.EditorCommands.SelectRight);
      myCommands.Add(typeof(TextControl_SelectAll), ActiproSoftware.Windows.Controls.SyntaxEditor.EditorCommands.SelectAll);
      myCommands.Add(typeof(TextControl_Tab), ActiproSoftware.Windows.Controls.SyntaxEditor.EditorCommands.InsertTabStopOrIndent);
      myCommands.Add(typeof(TextControl_Undo), ActiproSoftware.Windows.Controls.SyntaxEditor.EditorCommands.Undo);
      myCommands.Add(typeof(TextControl_Up), ActiproSoftware.Windows.Controls.SyntaxEditor.EditorCommands.MoveUp);
      myCommands.Add(typeof(TextControl_Up_Selection), ActiproSoftware.Windows.Controls.SyntaxEditor.EditorCommands.SelectUp);
      // WordDeleteToStart and WordDeleteToEnd map to the word-wise delete commands, so they remove
      // one word rather than up to the line start or end.
      myCommands.Add(typeof(TextControl_WordDeleteToStart), ActiproSoftware.Windows.Controls.SyntaxEditor.EditorCommands.DeleteToPreviousWord);
      myCommands.Add(typeof(TextControl_WordDeleteToEnd), ActiproSoftware.Windows.Controls.SyntaxEditor.EditorCommands.DeleteToNextWord);
    }

    /// <summary>
    /// The result stays false unless a focused editor exists, the type is mapped and the command
    /// can run, and that same value drives both visibility and the return.
    /// </summary>
    public override bool Update(TextControlActionBase textControlAction, IDataContext context, ActionPresentation presentation, DelegateUpdate nextUpdate)
    {
      var routedElement = GetRoutedElement(context);
      var result = false;

      if (routedElement != null)
      {
        RoutedCommand command;
        // GetType compares the exact type, so the lookup succeeds only for the concrete action
        // classes registered above.
        if (myCommands.TryGetValue(textControlAction.GetType(), out command))
        {
          // RoutedCommand.CanExecute raises its query starting at routedElement, so the answer
          // comes from command bindings on that element or its ancestors; the command parameter is
          // null.
          result = command.CanExecute(null, routedElement);
        }
        else
        {
          // An unmapped type is logged on every Update call and leaves result false, so such an
          // action is hidden rather than failing.
          Logger.LogError(@"Action {0} is not in dictionary", textControlAction);
        }
      }
      // Visibility tracks availability, so when the editor is unfocused the action disappears
      // instead of being shown disabled.
      presentation.Visible = result;

      return result;
    }

    /// <summary>
    /// Mirrors Update's lookup, but when no focused editor is found it returns silently without
    /// logging.
    /// </summary>
    public override void Execute(TextControlActionBase textControlAction, IDataContext context, DelegateExecute nextExecute)
    {
      UIElement routedElement = GetRoutedElement(context);

      if (routedElement != null)
      {
        RoutedCommand command;
        if (myCommands.TryGetValue(textControlAction.GetType(), out command))
        {
          // Raising the command on the editor's visual element lets the editor's own command
          // binding perform the edit, caret move or clipboard operation.
          command.Execute(null, routedElement);
        }
        else
        {
          Logger.LogError(@"Action {0} is not in dictionary", textControlAction);
        }
      }
    }

    /// <summary>
    /// Returns null in two cases: the context's text control is not a SyntaxEditorTextControl, or
    /// its window is not focused.
    /// </summary>
    [CanBeNull]
    private UIElement GetRoutedElement([CanBeNull] IDataContext context)
    {
      // The 'as' cast yields null both when no text control is in the context and when it is
      // another implementation, so these actions only act on the SyntaxEditor-based control.
      SyntaxEditorTextControl syntaxEditor = context.GetData(TextControlDataConstants.TEXT_CONTROL) as SyntaxEditorTextControl;
      if (syntaxEditor == null)
      {
        return null;
      }

      // Requiring focus keeps keyboard actions from reaching an editor the user is not currently
      // typing in.
      if (! syntaxEditor.Window.IsFocused.Value)
      {
        return null;
      }

      // This WPF element is the target that CanExecute and Execute start routing from.
      return syntaxEditor.VisualElement;
    }
  }
}
