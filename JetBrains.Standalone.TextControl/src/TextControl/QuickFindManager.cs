/*
 * Hosts a find panel in a tool window that searches the most recently focused Actipro-based text
 * control and reports when a search wraps past the end or the start. The control factory given to
 * RegisterInstance builds the panel. It rebinds the panel's SyntaxEditor each time the focused
 * text control changes and hooks ViewSearch and LostKeyboardFocus on that editor.
 * myLastCursorOffset is the shared baseline: FocusFindWhat and OnLostKeyboardFocus set it, and
 * OnViewSearch compares each first result against it to detect a wrap, then steps back one match
 * through ReturnToPreviousSearchResult. Show must create the control before it focuses the find
 * box.
 */
using System;
using System.Windows;
using System.Windows.Input;
using ActiproSoftware.Windows.Controls.SyntaxEditor;
using ActiproSoftware.Windows.Controls.SyntaxEditor.Primitives;
using JetBrains.Application;
using JetBrains.DataFlow;
using JetBrains.TextControl;
using JetBrains.UI.Avalon;
using JetBrains.UI.CrossFramework;
using JetBrains.UI.ToolWindowManagement;
using JetBrains.Util.Logging;

namespace JetBrains.Standalone.TextControl.TextControl
{
  [ShellComponent]
  public class QuickFindManager
  {
    private readonly ToolWindowInstance myToolWindowInstance;
    /// <summary>
    /// Set by the control factory; until the window's control exists, FocusFindWhat has no panel to
    /// fill in.
    /// </summary>
    private EditorSearchView myEditorSearchView;
    /// <summary>
    /// Selection start used as the baseline for wrap detection; -1 means there is no baseline, so
    /// the next search result is accepted without a wrap check.
    /// </summary>
    private int myLastCursorOffset;
    /// <summary>
    /// True only while ReturnToPreviousSearchResult runs its reverse FindNext, so the search that
    /// call triggers is not itself checked for a wrap.
    /// </summary>
    private bool myReverseSearchFlag;

    public QuickFindManager(Lifetime lifetime, QuickFindToolWindowDescriptor toolWindowDescriptor,
      ToolWindowManager toolWindowManager, TextControlManager textControlManager)
    {
      // Without a text control manager no window is registered, so Show does nothing on the null
      // instance.
      if (textControlManager == null) return;

      var toolWindowClass = toolWindowManager.Classes[toolWindowDescriptor];
      // Everything the factory attaches is tied to lt, so its handlers are removed when the
      // created control is torn down.
      myToolWindowInstance = toolWindowClass.RegisterInstance(lifetime, control: (lt, twi) =>
      {
        var editorSearchView = new EditorSearchView();
        editorSearchView.IsModeToolBarVisible = false;

        KeyEventHandler keyDown = (sender, args) =>
        {
          if (args.Key == Key.Escape)
          {
            // Closing is queued on the dispatcher instead of being done inside the key handler.
            editorSearchView.Dispatcher.BeginInvoke((() => myToolWindowInstance.Close()));
          }
        };
        lt.AddBracket(() => editorSearchView.PreviewKeyDown += keyDown,
          () => editorSearchView.PreviewKeyDown -= keyDown);

        DependencyPropertyChangedEventHandler visibilityChanged = (sender, args) =>
        {
          // Clearing the text on hide lets the next FocusFindWhat prefill the find text from the
          // selection or from the word at the caret.
          if (!editorSearchView.IsVisible) { editorSearchView.SearchOptions.FindText = ""; }
        };
        lt.AddBracket(() => editorSearchView.IsVisibleChanged += visibilityChanged,
          () => editorSearchView.IsVisibleChanged -= visibilityChanged);

        // Only SyntaxEditor-based text controls are bound. valueLt ends when the focused control
        // changes, which unhooks both handlers and clears the SyntaxEditor before the next control
        // is bound.
        textControlManager.LastFocusedTextControl.ForEachValue_NotNull(lt,
          (valueLt, textControl) =>
          {
            var actiproTextControlImpl = textControl as SyntaxEditorTextControl;
            if (actiproTextControlImpl == null) { return; }

            valueLt.AddBracket(() =>
            {
              editorSearchView.SyntaxEditor = actiproTextControlImpl.SyntaxEditor;
              editorSearchView.SyntaxEditor.ViewSearch += OnViewSearch;
              editorSearchView.SyntaxEditor.LostKeyboardFocus += OnLostKeyboardFocus;
            },
              () =>
              {
                editorSearchView.SyntaxEditor.LostKeyboardFocus -= OnLostKeyboardFocus;
                editorSearchView.SyntaxEditor.ViewSearch -= OnViewSearch;
                editorSearchView.SyntaxEditor = null;
              });
          });

        editorSearchView.Margin = new Thickness(4);

        myEditorSearchView = editorSearchView;
        FocusFindWhat();

        return new EitherControl(editorSearchView).BindToLifetime(lt);
      });
    }

    public void Show()
    {
      if (myToolWindowInstance == null) return;
      // Forces the factory to run so that myEditorSearchView exists before FocusFindWhat.
      myToolWindowInstance.EnsureControlCreated();
      myToolWindowInstance.Show(give_focus: true);
      FocusFindWhat();
    }

    private void FocusFindWhat()
    {
      // Reset first, so a missing editor or a selection-scoped search leaves no baseline for wrap
      // detection.
      myLastCursorOffset = -1;
      if (myEditorSearchView == null) { return; }

      var syntaxEditor = myEditorSearchView.SyntaxEditor;

      // With CurrentSelection scope, the selection is left untouched and is not copied into the
      // find text.
      if (syntaxEditor != null && myEditorSearchView.SearchOptions.Scope != EditorSearchScope.CurrentSelection)
      {
        var selectedText = syntaxEditor.ActiveView.SelectedText.Replace(Environment.NewLine, ""); //actiPro's bug

        // Falls back to the word at the caret, and selects it, only when nothing is selected and
        // the find box is empty, so text already in the box is kept.
        if (selectedText == "" && myEditorSearchView.SearchOptions.FindText == "")
        {
          selectedText = syntaxEditor.ActiveView.GetCurrentWordText().Replace(Environment.NewLine, "");  //actiPro's bug

          syntaxEditor.ActiveView.Selection.SelectWord();
        }

        if (selectedText != "")
          myEditorSearchView.SearchOptions.FindText = selectedText;

        myLastCursorOffset = syntaxEditor.ActiveView.Selection.StartOffset;
      }

      myEditorSearchView.FocusFindWhatTextBox();
    }

    private void OnLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs args)
    {
      // The value stays -1 when the sender is not a SyntaxEditor. Otherwise, recording the
      // selection start when focus leaves the editor gives the next search its starting point.
      myLastCursorOffset = -1;

      var syntaxEditor = sender as SyntaxEditor;
      if (syntaxEditor == null) { return; }
      myLastCursorOffset = syntaxEditor.ActiveView.Selection.StartOffset;
    }

    private void OnViewSearch(object sender, EditorViewSearchEventArgs args)
    {

      // An empty result set only shows a message and leaves the baseline unchanged.
      if (args.ResultSet.Results.Count == 0)
      {
        Util.MessageBox.ShowInfo("The following specified text was not found: \n'" + args.ResultSet.Options.FindText + "'");
        return;
      }

      int oldOffset = myLastCursorOffset;
      int newOffset = args.ResultSet.Results[0].TextRange.StartOffset;
      // The baseline moves to every first result, including the one found during the reverse step,
      // so after a wrap it sits on the previous match again.
      myLastCursorOffset = newOffset;


      if (oldOffset == -1) { return; } // Handling TextControl.SyntaxEditor change  or Find window became visible
      if (myReverseSearchFlag) { return; }

      // A wrap is a result at the same offset as the baseline or behind it in the search
      // direction. Example: searching down with baseline 120 and a result at 40 gives 40 < 120
      // true XOR false, so it wraps; searching up with the same numbers gives true XOR true, so it
      // does not.
      if (newOffset == oldOffset || (newOffset < oldOffset ^ args.ResultSet.Options.SearchUp))
      {
        ReturnToPreviousSearchResult(args.ResultSet.Options as IEditorSearchOptions, args.View.Searcher);
        Util.MessageBox.ShowInfo(GetReachedTheEndMessage(args.ResultSet.Options as IEditorSearchOptions));
      }
    }

    private void ReturnToPreviousSearchResult(IEditorSearchOptions options, IEditorViewSearcher searcher)
    {
      if(options == null) { return; }
      if(searcher == null) { return; }

      // The direction is flipped on the shared options object for one FindNext and flipped back
      // afterwards, so the user's setting is unchanged when this returns.
      options.SearchUp = !options.SearchUp;
      // Set around FindNext so that a ViewSearch raised by it returns before the wrap check.
      myReverseSearchFlag = true;
      searcher.FindNext(options);
      myReverseSearchFlag = false;
      options.SearchUp = !options.SearchUp;
    }

    /// <summary>
    /// Null options fall back to the forward document message; otherwise the message depends on the
    /// scope and the direction.
    /// </summary>
    private static string GetReachedTheEndMessage(IEditorSearchOptions options)
    {
      if (options == null)
        return "Find reached the end of the document";

      if (options.Scope == EditorSearchScope.CurrentSelection)
      {
        if (!options.SearchUp)
          return "Find reached the end of the selection";
        else
          return "Find reached the beginnig of the selection";
      }
      if (!options.SearchUp)
        return "Find reached the end of the document";
      else
        return "Find reached the beginnig of the document";
    }
  }
}
