/*
 * Wires a Quick Find tool window to whichever Actipro-based text control was focused last, and
 * detects when a search wraps past its starting point. The constructor registers a factory that
 * builds the search view, hooks Escape and visibility handling, and rebinds the view's
 * SyntaxEditor as focus moves. FocusFindWhat and OnLostKeyboardFocus record a baseline caret
 * offset that OnViewSearch compares with each first result. On a wrap, the search is stepped back
 * once in the opposite direction and a message is shown.
 */
using System;
using System.Windows.Input;
using ActiproSoftware.Windows.Controls.SyntaxEditor;
using ActiproSoftware.Windows.Controls.SyntaxEditor.Primitives;
using JetBrains.Application;
using JetBrains.Annotations;
using JetBrains.DataFlow;
using JetBrains.TextControl;
using JetBrains.UI.Avalon;
using JetBrains.UI.CrossFramework;
using JetBrains.UI.ToolWindowManagement;
using JetBrains.Util;

namespace JetBrains.Standalone.TextControl
{
  [ShellComponent]
  public class QuickFindManager
  {
    /// <summary>
    /// Handle returned by the registration; Show uses it to create and display the window.
    /// </summary>
    [NotNull] private readonly ToolWindowInstance myToolWindowInstance;
    /// <summary>
    /// Stays null until the factory lambda has built the view.
    /// </summary>
    [CanBeNull] private EditorSearchView myEditorSearchView;
    /// <summary>
    /// Baseline offset for wrap detection; -1 means there is no baseline, so the wrap check is
    /// skipped.
    /// </summary>
    private int myLastCursorOffset;
    /// <summary>
    /// True only while ReturnToPreviousSearchResult runs its FindNext, so OnViewSearch skips its
    /// wrap check during that corrective search.
    /// </summary>
    private bool myReverseSearchFlag;

    public QuickFindManager([NotNull] Lifetime lifetime, [NotNull] QuickFindToolWindowDescriptor toolWindowDescriptor,
      [NotNull] ToolWindowManager toolWindowManager, [NotNull] TextControlManager textControlManager)
    {
      if (textControlManager != null)
      {
        myToolWindowInstance = toolWindowManager.Classes[toolWindowDescriptor].RegisterInstance(lifetime, null, null, (ltwi, twi) =>
          {
            var editorSearchView = new EditorSearchView
              {
                IsModeToolBarVisible = false
              };

            KeyEventHandler keyDown =
              (sender, args) =>
                {
                  // BeginInvoke defers the close until the key event has been handled.
                  if (args.Key==Key.Escape)
                    editorSearchView.Dispatcher.BeginInvoke(() => myToolWindowInstance.Close());
                };

            // Attaches the handler now and detaches it when the window instance lifetime ends.
            ltwi.AddBracket(
              () => editorSearchView.PreviewKeyDown += keyDown,
              () => editorSearchView.PreviewKeyDown -= keyDown);

            // So that each time QuickFind window shows, search results display as per current document

            System.Windows.DependencyPropertyChangedEventHandler visibilityChanged = (sender, args) =>
              {
                // Clearing FindText on hide lets the next FocusFindWhat fill it again from the
                // selection or current word.
                if (!editorSearchView.IsVisible)
                  editorSearchView.SearchOptions.FindText = String.Empty;
              };

            ltwi.AddBracket(
              () => editorSearchView.IsVisibleChanged += visibilityChanged,
              () => editorSearchView.IsVisibleChanged -= visibilityChanged);

            textControlManager.LastFocusedTextControl.ForEachValue_NotNull(ltwi, (valueLt, textControl) =>
              {
                var actiProTextControlImpl = textControl as SyntaxEditorTextControl;
                // Text controls that are not Actipro SyntaxEditor controls leave the view unbound.
                if (actiProTextControlImpl == null) return;

                valueLt.AddBracket(
                  () =>
                    {
                      editorSearchView.SyntaxEditor = actiProTextControlImpl.SyntaxEditor;
                      editorSearchView.SyntaxEditor.ViewSearch += OnViewSearch;
                      editorSearchView.SyntaxEditor.LostKeyboardFocus += OnLostKeyboardFocus;
                    },
                  () =>
                    {
                      // Unsubscribes in reverse order and clears SyntaxEditor before the next
                      // focused control is bound.
                      editorSearchView.SyntaxEditor.LostKeyboardFocus -= OnLostKeyboardFocus;
                      editorSearchView.SyntaxEditor.ViewSearch -= OnViewSearch;
                      editorSearchView.SyntaxEditor = null;
                    });
              });

            editorSearchView.Margin = new System.Windows.Thickness(4);
            myEditorSearchView = editorSearchView;

            FocusFindWhat();

            return new EitherControl(editorSearchView).BindToLifetime(ltwi);
          });
      }
    }

    public void Show()
    {
      myToolWindowInstance.EnsureControlCreated();
      myToolWindowInstance.Show(true);
      FocusFindWhat();
    }

    private void FocusFindWhat()
    {
      // Without a bound editor, or in selection scope, the offset stays -1 and wrap detection is
      // off.
      myLastCursorOffset = -1;
      if (myEditorSearchView!=null
        && myEditorSearchView.SyntaxEditor!=null
        && !(myEditorSearchView.SearchOptions.Scope==EditorSearchScope.Selection))
      {
        var syntaxEditor = myEditorSearchView.SyntaxEditor;
        var selectedText = syntaxEditor.ActiveView.SelectedText.Replace(Environment.NewLine, String.Empty);
        // Falls back to the word at the caret only when nothing is selected and the box is empty,
        // so existing find text is kept.
        if (selectedText == String.Empty && myEditorSearchView.SearchOptions.FindText == String.Empty)
        {
          selectedText = syntaxEditor.ActiveView.GetCurrentWordText().Replace(Environment.NewLine, String.Empty);
          syntaxEditor.ActiveView.Selection.SelectWord();
        }
        if (selectedText!=String.Empty)
          myEditorSearchView.SearchOptions.FindText = selectedText;
        // Selection start becomes the baseline the next search result is compared with.
        myLastCursorOffset = syntaxEditor.ActiveView.Selection.StartOffset;
      } 
      if (myEditorSearchView!=null)
        myEditorSearchView.FocusFindWhatTextBox();
    }

    private void OnLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs args)
    {
      myLastCursorOffset = -1;
      var synEd = sender as SyntaxEditor;
      if (synEd != null)
      {
        // Records the caret position as the editor loses focus, for example to the find box.
        myLastCursorOffset = synEd.ActiveView.Selection.StartOffset;
      }
    }

    private void OnViewSearch(object sender, [NotNull] EditorViewSearchEventArgs args)
    {
      if (args.ResultSet.Results.Count == 0)
        MessageBox.ShowInfo(
          "The following specified text was not found: \n'" +
          args.ResultSet.Options.FindText + "'", String.Empty);
      else
      {
        // Example: searching down from baseline 100, a first result at 40 gives 40<100 XOR false =
        // true, so it counts as a wrap.
        var currOffset = myLastCursorOffset;
        var prevOffset = args.ResultSet.Results[0].TextRange.StartOffset;
        // The new result becomes the baseline for the next search, even during the corrective
        // search.
        myLastCursorOffset = prevOffset;
        if (currOffset == -1) return;
        if (myReverseSearchFlag) return;
        // `<` binds tighter than `^`, which binds tighter than `||`; an equal offset means the
        // search came back to where it started.
        if (prevOffset == currOffset ||
            prevOffset < currOffset ^ args.ResultSet.Options.SearchUp)
        {
          ReturnToPreviousSearchResult(
                    args.ResultSet.Options as IEditorSearchOptions,
                    args.View.Searcher);
          MessageBox.ShowInfo(
            GetReachedTheEndMessage(
              args.ResultSet.Options as IEditorSearchOptions), String.Empty);
        }
      }
    }

    private void ReturnToPreviousSearchResult(
      [CanBeNull] IEditorSearchOptions options,
      [CanBeNull] IEditorViewSearcher searcher)
    {
      if (options == null) return;
      if (searcher == null) return;
      
        // Flips direction so FindNext steps back from the wrapped match; the second flip restores
        // the user's direction.
        options.SearchUp = !options.SearchUp;
      myReverseSearchFlag = true;
      searcher.FindNext(options);
      myReverseSearchFlag = false;
      options.SearchUp = !options.SearchUp;
    }

    [NotNull]
    private static string GetReachedTheEndMessage([CanBeNull] IEditorSearchOptions options)
    {
      // Without options the direction is unknown, so the plain end-of-document text is used.
      if (options == null)
        return "Find reached the end of the document";
      if (options.Scope == EditorSearchScope.Selection)
        return options.SearchUp ? 
          "Find reached the beginnig of the selection" : 
          "Find reached the end of the selection";
      return options.SearchUp ?
        "Find reached the beginnig of the document" :
        "Find reached the end of the document";
    }
  }
}
