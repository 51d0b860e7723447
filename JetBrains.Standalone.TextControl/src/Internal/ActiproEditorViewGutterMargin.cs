/*
 * Draws highlighter gutter marks in a margin to the left of the editor text, beside the lines they
 * belong to, and opens a bulb menu when a mark is clicked. AddGutterMark wraps a highlighter and
 * position in a GutterMarkElement, draws it at once if its line is not hidden, and stores it in a
 * set. RemoveGutterMark drops every stored mark for a highlighter. On each text area layout the
 * canvas is emptied and each stored mark is redrawn beside the visible line that contains it. When
 * the view destroys its margins, the canvas and set are cleared and both view event handlers are
 * detached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using ActiproSoftware.Text.Utility;
using ActiproSoftware.Windows.Controls.SyntaxEditor;
using ActiproSoftware.Windows.Controls.SyntaxEditor.Margins;
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.DataFlow;
using JetBrains.TextControl;
using JetBrains.TextControl.DocumentMarkup;
using JetBrains.UI;
using JetBrains.UI.Avalon;
using JetBrains.UI.BulbMenu;
using JetBrains.UI.PopupMenu;
using JetBrains.UI.PopupWindowManager;
using JetBrains.UI.Wpf;
using JetBrains.Util.Logging;
using ActiproSoftware.Text;
using Canvas = System.Windows.Controls.Canvas;

namespace JetBrains.Standalone.TextControl.Internal
{
  /// <summary>
  /// Border whose only child is the canvas; that canvas is also returned as GutterMarginElement,
  /// and each mark view is placed on it by absolute position.
  /// </summary>
  internal sealed class ActiproEditorViewGutterMargin : Border, IEditorViewMargin
  {
    private readonly IShellLocks myShellLocks;
    private readonly IEditorView myEditorView;
    private readonly BulbMenuComponent myBulbMenuComponent;
    private readonly MainWindowPopupWindowContext myMainWindowPopupWindowContext;
    private readonly Canvas myCanvas;
    /// <summary>
    /// Returned through Orderings, asking the view to place this margin before the margins keyed
    /// "Indicator", "Line Number" and "Selection".
    /// </summary>
    private readonly IEnumerable<Ordering> myOrderings = new[]
        {
            new Ordering("Indicator", OrderPlacement.Before),
            new Ordering("Line Number", OrderPlacement.Before),
            new Ordering("Selection", OrderPlacement.Before)
        };
    /// <summary>
    /// Holds every known mark, drawn or not; AddGutterMark, RemoveGutterMark and the destroy
    /// handler lock on this set.
    /// </summary>
    private readonly JetHashSet<GutterMarkElement> myGutterMarks = new JetHashSet<GutterMarkElement>();

    public ActiproEditorViewGutterMargin([NotNull] IShellLocks shellLocks, [NotNull] IEditorView editorView,
                                         [NotNull] BulbMenuComponent bulbMenuComponent,
                                         [NotNull] MainWindowPopupWindowContext mainWindowPopupWindowContext)
    {
      if (shellLocks == null) throw new ArgumentNullException("shellLocks");
      if (editorView == null) throw new ArgumentNullException("editorView");
      if (bulbMenuComponent == null) throw new ArgumentNullException("bulbMenuComponent");
      if (mainWindowPopupWindowContext == null) throw new ArgumentNullException("mainWindowPopupWindowContext");
      myShellLocks = shellLocks;
      myEditorView = editorView;
      myBulbMenuComponent = bulbMenuComponent;
      myMainWindowPopupWindowContext = mainWindowPopupWindowContext;
      // The canvas takes the system vertical scroll bar width, so the gutter width follows that
      // system setting.
      myCanvas = new Canvas { Width = SystemParameters.VerticalScrollBarWidth };
      Child = myCanvas;
      Padding = new Thickness(2, 0, 1, 0);

      // Both subscriptions are undone in View_OnMarginsDestroyed, which is the only place they are
      // removed.
      myEditorView.MarginsDestroyed += View_OnMarginsDestroyed;
      myEditorView.TextAreaLayout += View_OnTextAreaLayout;
    }

    /// <summary>
    /// Rebuilds the canvas from scratch: for each mark, the first visible view line whose position
    /// range contains the mark's position receives its element; a mark on no visible line stays
    /// undrawn until a later layout shows its line.
    /// </summary>
    private void View_OnTextAreaLayout(object sender, TextViewTextAreaLayoutEventArgs textViewTextAreaLayoutEventArgs)
    {
      // DisplayElement only adds children, so without this clear every layout would add the cached
      // elements again.
      myCanvas.Children.Clear();
      foreach (var gutterMarkElement in myGutterMarks)
        foreach (var viewLine in textViewTextAreaLayoutEventArgs.View.VisibleViewLines)
          if (viewLine.PositionRange.Contains(gutterMarkElement.TextPosition))
          {
            DisplayElement(viewLine, gutterMarkElement.BuildElementIfNeeded());
            // Stops at the first matching line so each mark is placed once per layout.
            break;
          }
    }

    /// <summary>
    /// Runs when the view tears its margins down; detaching here stops the view from calling into
    /// this margin afterwards.
    /// </summary>
    private void View_OnMarginsDestroyed(object sender, EventArgs e)
    {
      myCanvas.Children.Clear();
      lock (myGutterMarks)
      {
        myGutterMarks.Clear();
      }
      myEditorView.MarginsDestroyed -= View_OnMarginsDestroyed;
      myEditorView.TextAreaLayout -= View_OnTextAreaLayout;
    }


    public string Key
    {
      get { return "GutterMargin"; }
    }

    public IEnumerable<Ordering> Orderings
    {
      get { return myOrderings; }
    }

    public FrameworkElement VisualElement
    {
      get { return this; }
    }

    public EditorViewMarginPlacement Placement
    {
      get { return EditorViewMarginPlacement.Left; }
    }

    public FrameworkElement GutterMarginElement
    {
      get { return myCanvas; }
    }



    /// <summary>
    /// A second call for the same highlighter creates a second, separate mark; RemoveGutterMark
    /// later removes both.
    /// </summary>
    public void AddGutterMark(IHighlighter highlighter, TextPosition position)
    {
      lock (myGutterMarks)
      {
        var element = new GutterMarkElement(myShellLocks, myBulbMenuComponent, myMainWindowPopupWindowContext, highlighter, position);
        DisplayElementIfNeeded(element);
        myGutterMarks.Add(element);
      }
    }

    /// <summary>
    /// Matches marks by the highlighter reference; the matches are copied to an array first because
    /// removing from the set while the Where query is still enumerating it would break the
    /// enumeration.
    /// </summary>
    public void RemoveGutterMark(IHighlighter highlighter)
    {
      lock (myGutterMarks)
      {
        var gutterElementsToRemove = myGutterMarks.Where(element => element.Highlighter == highlighter).ToArray();
        foreach (var element in gutterElementsToRemove)
        {
          // Element stays null for a mark that was never displayed, so there is nothing to take
          // off the canvas.
          if (element.Element != null)
            myCanvas.Children.Remove(element.Element);

          myGutterMarks.Remove(element);
        }
      }
    }

    private void DisplayElementIfNeeded(GutterMarkElement element)
    {
      var viewLine = myEditorView.GetViewLine(element.TextPosition);
      if (viewLine.Visibility != TextViewLineVisibility.Hidden)
        DisplayElement(viewLine, element.BuildElementIfNeeded());
    }

    /// <summary>
    /// Line bounds go from text-area coordinates to view coordinates, then into canvas coordinates;
    /// only the top is used, and left is always 0, so every mark sits at the canvas' left edge.
    /// </summary>
    private void DisplayElement(ITextViewLine viewLine, UIElement marginElement)
    {
      var virtualElement = myEditorView.TransformFromTextArea(viewLine.Bounds);
      var virtualRect = myEditorView.VisualElement.TransformToDescendant(myCanvas).TransformBounds(virtualElement);
      myCanvas.Children.Add(marginElement);
      Canvas.SetLeft(marginElement, 0);
      Canvas.SetTop(marginElement, virtualRect.Top);
    }


    /// <summary>
    /// One highlighter plus the text position it marks; the WPF view is created lazily and cached
    /// in Element.
    /// </summary>
    private class GutterMarkElement
    {
      private readonly IShellLocks myShellLocks;

      [NotNull]
      public IHighlighter Highlighter { get { return myHighlighter; } }

      private readonly IHighlighter myHighlighter;
      private readonly TextPosition myTextPosition;
      private readonly BulbMenuComponent myBulbMenuComponent;
      private readonly MainWindowPopupWindowContext myMainWindowPopupWindowContext;

      public GutterMarkElement([NotNull] IShellLocks shellLocks, [NotNull] BulbMenuComponent bulbMenuComponent,
                               [NotNull] MainWindowPopupWindowContext mainWindowPopupWindowContext,
                               [NotNull] IHighlighter highlighter, TextPosition textStartPosition)
      {
        if (shellLocks == null) throw new ArgumentNullException("shellLocks");
        if (bulbMenuComponent == null) throw new ArgumentNullException("bulbMenuComponent");
        if (mainWindowPopupWindowContext == null) throw new ArgumentNullException("mainWindowPopupWindowContext");
        if (highlighter == null) throw new ArgumentNullException("highlighter");
        myShellLocks = shellLocks;
        myHighlighter = highlighter;
        myTextPosition = textStartPosition;
        myBulbMenuComponent = bulbMenuComponent;
        myMainWindowPopupWindowContext = mainWindowPopupWindowContext;
      }


      public TextPosition TextPosition { get { return myTextPosition; } }
      public UIElement Element { get; private set; }

      /// <summary>
      /// The first call creates and caches the view, and later calls return that same instance, so
      /// handlers are attached once and layouts re-add the same element.
      /// </summary>
      public UIElement BuildElementIfNeeded()
      {
        return Element ?? (Element = GetUiElement());
      }

      [NotNull]
      private UIElement GetUiElement()
      {
        var element = Highlighter.GutterMark.CreateView();
        element.MouseLeftButtonDown += (sender, args) =>
                                      {
                                        // Only a single click acts; for a double click (ClickCount
                                        // 2) the handler returns and leaves the event unhandled.
                                        if (args.ClickCount != 1) return;
                                        OnSingleClick();
                                        args.Handled = true;
                                      };
        // An empty string serves as a "not loaded yet" marker that the ToolTipOpening handler
        // checks.
        element.ToolTip = string.Empty;
        element.ToolTipOpening += (sender, e) =>
                                  {
                                    // After the text has been fetched once, later openings skip
                                    // the fetch.
                                    if (!string.Empty.Equals(element.ToolTip))
                                      return;

                                    // The highlighter's tooltip is read under the shell read lock,
                                    // possibly queued, and only while the highlighter is still
                                    // valid.
                                    myShellLocks.ExecuteOrQueueReadLockEx("GutterMarkGetTooltip", () =>
                                    {
                                      if (Highlighter.IsValid)
                                        element.ToolTip = Highlighter.ToolTip;
                                    });
                                  };
        return element;
      }

      /// <summary>
      /// Runs inside Logger.Catch under a read lock: it gets menu data, then either runs a lone
      /// auto-executing item or shows the bulb menu beside the mark.
      /// </summary>
      private void OnSingleClick()
      {
        Logger.Catch(() =>
        {
          myShellLocks.ExecuteOrQueueReadLock("GutterMarkElement.OnSingleClick", () =>
          {
            var gutterMarkInfo = Highlighter.GutterMarkInfo;
            // The highlighter's own GutterMarkInfo is used first; only when it is null is the
            // gutter mark asked, and a null from either source ends the click quietly.
            if (gutterMarkInfo == null)
            {
              if (Highlighter.GutterMark == null)
                return;

              gutterMarkInfo = Highlighter.GutterMark.GetGutterMarkInfo(Highlighter);
              if (gutterMarkInfo == null)
                return;
            }


            var menuItems = gutterMarkInfo.BulbMenuItems.ToList();
            // Example: one item with AutoExecuteSingleItem set runs directly with no menu; one
            // item without the flag, or two items, goes on to the menu.
            if (menuItems.Count == 1)
            {
              var menuItem = menuItems[0];
              if (menuItem.AutoExecuteSingleItem)
              {
                menuItem.ExecutableItem.Execute();
                return;
              }
            }

            var keys = new BulbKeysBuilder().BuildMenuKeys(menuItems);
            // When no keys are built, no popup is shown.
            if (keys.Count == 0)
              return;


            // The popup is anchored to the mark's screen bounds, shifted by minus the menu caption
            // location so the caption lines up with the mark.
            myBulbMenuComponent.ShowBulbMenu(keys, new PopupWindowContextSource(lifetime =>
            {
              IAnchoringRect anchoringRect = new AnchoringRect(lifetime);
              anchoringRect.Rectangle.Value = Element.GetElementBoundsInScreenPixels();
              Anchoring2D[] anchoring = {new Anchoring2D(Anchoring.NONE_LEFT, Anchoring.NONE_LEFT)};
              IPopupWindowContext popupWindowContext = myMainWindowPopupWindowContext.Create(lifetime);
              return popupWindowContext.OverrideLayouter(lifetime, lifeLay => new DockingLayouter(
                  lifeLay, anchoringRect.Transform(lifeLay, new Vector(-JetPopupMenu.CaptionLocation.X, -JetPopupMenu.CaptionLocation.Y)),
                  anchoring));
            }));
          });
        });
      }
    }
  }
}
