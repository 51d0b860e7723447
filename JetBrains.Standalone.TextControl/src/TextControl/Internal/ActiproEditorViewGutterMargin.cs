/*
 * Draws highlighter gutter marks in a fixed-width column to the left of an Actipro SyntaxEditor
 * text area, and turns a single click on a mark into a bulb menu or a direct action. Callers
 * register marks with AddGutterMark and drop them with RemoveGutterMark; each mark keeps its
 * highlighter, its text position and a visual built on first use. The visual is drawn at once if
 * its line is not hidden, and on every TextAreaLayout the canvas is cleared and each mark is
 * placed again on the visible line that holds its position. When the view raises MarginsDestroyed,
 * all marks are cleared and both view event handlers are detached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ActiproSoftware.Text;
using ActiproSoftware.Text.Utility;
using ActiproSoftware.Windows.Controls.SyntaxEditor;
using ActiproSoftware.Windows.Controls.SyntaxEditor.Margins;
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.CommonControls;
using JetBrains.DataFlow;
using JetBrains.TextControl.DocumentMarkup;
using JetBrains.UI;
using JetBrains.UI.Avalon;
using JetBrains.UI.BulbMenu;
using JetBrains.UI.PopupMenu;
using JetBrains.UI.PopupWindowManager;
using JetBrains.Application.UI.PopupLayout;
using JetBrains.Application.UI.Controls.JetPopupMenu;
using JetBrains.Util.Logging;
using JetBrains.Application.Threading;
using JetBrains.Util;

namespace JetBrains.Standalone.TextControl.TextControl.Internal {
    internal sealed class ActiproEditorViewGutterMargin : Border, IEditorViewMargin {
        /// <summary>
        /// The view whose events drive redrawing and whose coordinate transforms place each mark;
        /// it is subscribed in the constructor and released in View_OnMarginsDestroyed.
        /// </summary>
        [NotNull]
        private readonly IEditorView myEditorView;

        /// <summary>
        /// Tells the margin collection to put this margin before the margins keyed "Indicator",
        /// "Line Number" and "Selection", so it sits at the far left.
        /// </summary>
        [NotNull]
        private readonly IEnumerable<Ordering> myOrderings = new[] {
            new Ordering("Indicator", OrderPlacement.Before),
            new Ordering("Line Number", OrderPlacement.Before),
            new Ordering("Selection", OrderPlacement.Before)
        };

        /// <summary>
        /// Registered marks; add, remove and teardown lock on this set while changing it.
        /// </summary>
        private readonly JetHashSet<GutterMarkElement> myGutterMarks = new JetHashSet<GutterMarkElement>();
        [NotNull]
        private readonly IShellLocks myShellLocks;
        [NotNull]
        private readonly BulbMenuComponent myBulbMenuComponent;
        [NotNull]
        private readonly MainWindowPopupWindowContext myMainWindowPopupWindowContext;
        /// <summary>
        /// The Border's only child; marks are absolutely positioned on it, with left at 0 and top
        /// at their line's top.
        /// </summary>
        private readonly Canvas myCanvas;

        public ActiproEditorViewGutterMargin([NotNull] IShellLocks shellLocks, [NotNull] IEditorView editorView,
            [NotNull] BulbMenuComponent bulbMenuComponent, [NotNull] MainWindowPopupWindowContext mainWindowPopupWindowContext)
        {
            if (shellLocks == null) throw new ArgumentNullException("shellLocks");
            if (editorView == null) throw new ArgumentNullException("editorView");
            if (bulbMenuComponent == null) throw new ArgumentNullException("bulbMenuComponent");
            if (mainWindowPopupWindowContext == null) throw new ArgumentNullException("mainWindowPopupWindowContext");

            myShellLocks = shellLocks;

            myEditorView = editorView;
            myBulbMenuComponent = bulbMenuComponent;
            myMainWindowPopupWindowContext = mainWindowPopupWindowContext;

            // Uses the system vertical scrollbar width so the gutter has a fixed width that does
            // not depend on which marks are shown.
            myCanvas = new Canvas {
                Width = SystemParameters.VerticalScrollBarWidth,
            };
            Child = myCanvas;
            // Two pixels on the left and one on the right, added around the canvas inside the
            // Border.
            Padding = new Thickness(2, 0, 1, 0);

            // Both handlers are removed again in View_OnMarginsDestroyed, so after teardown the
            // view no longer calls into this margin.
            myEditorView.MarginsDestroyed += View_OnMarginsDestroyed;
            myEditorView.TextAreaLayout += View_OnTextAreaLayout;
        }

        /// <summary>
        /// Rebuilds the whole gutter from scratch: the canvas is emptied first, so each built
        /// element can be added again without already having the canvas as parent. A mark whose
        /// position is on no visible line, for example one scrolled off screen, is simply left out
        /// until a later layout finds it.
        /// </summary>
        private void View_OnTextAreaLayout(object sender, TextViewTextAreaLayoutEventArgs textViewTextAreaLayoutEventArgs) {
            myCanvas.Children.Clear();

            foreach (var gutterMarkElement in myGutterMarks)
            {
                foreach (var viewLine in textViewTextAreaLayoutEventArgs.View.VisibleViewLines)
                {
                    if (viewLine.PositionRange.Contains(gutterMarkElement.TextPosition))
                    {
                        DisplayElement(viewLine, gutterMarkElement.BuildElementIfNeeded());
                        // A mark is drawn at most once, on the first visible line whose range
                        // contains its position.
                        break;
                    }
                }
            }
        }

        private void View_OnMarginsDestroyed(object sender, EventArgs e) {
            myCanvas.Children.Clear();
            lock (myGutterMarks)
                myGutterMarks.Clear();

            // Detaching here means a layout after teardown cannot redraw into the emptied canvas.
            myEditorView.MarginsDestroyed -= View_OnMarginsDestroyed;
            myEditorView.TextAreaLayout -= View_OnTextAreaLayout;
        }

        #region IEditorViewMargin Members 

        /// <summary>
        /// The key other margins use in their own orderings to refer to this margin.
        /// </summary>
        public string Key {
            get { return "GutterMargin"; }
        }

        public IEnumerable<Ordering> Orderings {
            get { return myOrderings; }
        }

        /// <summary>
        /// The Border itself is the margin's visual; its padding and the canvas give its width.
        /// </summary>
        public FrameworkElement VisualElement {
            get { return this; }
        }

        public EditorViewMarginPlacement Placement {
            get { return EditorViewMarginPlacement.Left; }
        }

        #endregion

        /// <summary>
        /// Exposes the inner canvas that holds the mark elements, not the surrounding Border.
        /// </summary>
        public FrameworkElement GutterMarginElement {
            get {
                return myCanvas;
            }
        }

        /// <summary>
        /// Each call wraps the highlighter in a new element, so adding the same highlighter twice
        /// gives two marks; RemoveGutterMark later drops all of them. The mark is drawn at once if
        /// its line is visible, and stays in the set so each later layout draws it again.
        /// </summary>
        public void AddGutterMark([NotNull] IHighlighter highlighter, TextPosition position) {
            GutterMarkElement element;
            lock (myGutterMarks)
            {
                element = new GutterMarkElement(myShellLocks, myBulbMenuComponent, myMainWindowPopupWindowContext, highlighter, position);
                DisplayElementIfNeeded(element);
                myGutterMarks.Add(element);
            }
        }

        /// <summary>
        /// Finds marks by reference equality with the highlighter and copies them to an array
        /// first, so the set is not changed while it is being enumerated. Marks whose visual was
        /// never built have nothing on the canvas, so only the set entry is removed.
        /// </summary>
        public void RemoveGutterMark([NotNull]IHighlighter highlighter)
        {
            GutterMarkElement[] elements;
            lock (myGutterMarks)
            {
                elements = myGutterMarks.Where(element => element.Highlighter == highlighter).ToArray();
                foreach (var element in elements)
                {
                    if (element.Element != null)
                        myCanvas.Children.Remove(element.Element);
                    myGutterMarks.Remove(element);
                }
            }
        }
        
        /// <summary>
        /// Draws a newly added mark without waiting for the next TextAreaLayout, unless the view
        /// reports its line as hidden.
        /// </summary>
        private void DisplayElementIfNeeded(GutterMarkElement element)
        {
            var viewLine = myEditorView.GetViewLine(element.TextPosition);
            if (viewLine.Visibility != TextViewLineVisibility.Hidden)
                DisplayElement(viewLine, element.BuildElementIfNeeded());
        }

        /// <summary>
        /// The line bounds are in text-area coordinates; they go first to view coordinates and then
        /// into the canvas's own coordinates, so the mark's top lines up with the text line
        /// whatever the margin's offset in the view.
        /// </summary>
        private void DisplayElement([NotNull] ITextViewLine viewLine, [NotNull] UIElement marginElement) {
            var rect = myEditorView.TransformFromTextArea(viewLine.Bounds);
            rect = myEditorView.VisualElement.TransformToDescendant(myCanvas).TransformBounds(rect);
            myCanvas.Children.Add(marginElement);

            // Place in left border.
            Canvas.SetLeft(marginElement, 0);
            Canvas.SetTop(marginElement, rect.Top);
        }

        #region GutterMarkElement

        /// <summary>
        /// Binds one highlighter to one text position and owns the visual made from the
        /// highlighter's gutter mark, plus the click and tooltip behaviour attached to it.
        /// </summary>
        private class GutterMarkElement  {
            [NotNull]
            private readonly IShellLocks myShellLocks;
            [NotNull]
            private readonly IHighlighter myHighlighter;
            private readonly TextPosition myTextPosition;
            [NotNull]
            private readonly BulbMenuComponent myBulbMenuComponent;
            [NotNull]
            private readonly MainWindowPopupWindowContext myMainWindowPopupWindowContext;

            public GutterMarkElement([NotNull] IShellLocks shellLocks, [NotNull] BulbMenuComponent bulbMenuComponent,
                [NotNull] MainWindowPopupWindowContext mainWindowPopupWindowContext,
                [NotNull] IHighlighter highlighter, TextPosition textStartPosition) {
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

            [NotNull]
            public IHighlighter Highlighter {
                get { return myHighlighter; }
            }

            public TextPosition TextPosition {
                get { return myTextPosition; }
            }

            /// <summary>
            /// Stays null until BuildElementIfNeeded runs; RemoveGutterMark checks for null before
            /// removing anything from the canvas.
            /// </summary>
            [CanBeNull]
            public UIElement Element { get; private set; }

            [NotNull]
            public UIElement BuildElementIfNeeded() {
                // The first call creates the view and keeps it; every later call returns the same
                // instance, so its handlers are attached only once.
                return Element ?? (Element = GetUiElement());
            }

            #region GetUiElement 

            [NotNull]
            private FrameworkElement GetUiElement()
            {
                var view = Highlighter.GutterMark.CreateView();
                view.MouseLeftButtonDown += (sender, args) => {
                    // Double and further clicks return without setting Handled, so only a single
                    // click opens the menu.
                    if (args.ClickCount != 1) {
                        return;
                    }
                    OnSingleClick();
                    args.Handled = true;
                };
                // A non-null placeholder so WPF raises ToolTipOpening; the real text is fetched
                // when the tooltip first opens.
                view.ToolTip = string.Empty;
                view.ToolTipOpening += delegate {
                    // Fetches only while the placeholder is still in place; if the highlighter was
                    // invalid, the text stays empty and the fetch is tried again on the next
                    // opening.
                    if (string.Empty.Equals(view.ToolTip)) {
                        // The highlighter's tooltip is read under the shell read lock, either at
                        // once or from the queue, so the text may only be set after this opening
                        // has passed.
                        myShellLocks.ExecuteOrQueueReadLockEx("GutterMarkGetTooltip", new Action(() => {
                            if (myHighlighter.IsValid) {
                                view.ToolTip = myHighlighter.ToolTip;
                            }
                        }));
                    }
                };

                return view;
            }

            private void OnSingleClick() {
                // Exceptions raised while handling the click are passed to Logger.Catch instead of
                // propagating from the mouse handler.
                Logger.Catch(delegate {
                    myShellLocks.ExecuteOrQueueReadLock("GutterMarkElement.OnSingleClick", new Action(() => {
                        // Uses the highlighter's ready GutterMarkInfo if it has one, otherwise
                        // asks its gutter mark; if there is no gutter mark or no info, the click
                        // does nothing.
                        var gutterMarkInfo = myHighlighter.GutterMarkInfo;
                        if (gutterMarkInfo == null) {
                            if (myHighlighter.GutterMark == null)
                                return;
                            gutterMarkInfo = myHighlighter.GutterMark.GetGutterMarkInfo(myHighlighter);
                            if (gutterMarkInfo == null)
                                return;
                        }

                        // Collected into a list so the count can be checked and the items reused
                        // for the menu keys.
                        var allMenuItems = gutterMarkInfo.CollectAllBulbMenuItems().ToList();

                        // If there is exactly one item and it allows auto-execution, it runs
                        // straight away and no menu is shown; with one item that does not allow
                        // this, the menu still opens.
                        if (allMenuItems.Count == 1) {
                            BulbMenuItem bulbMenuItem = allMenuItems[0];
                            if (bulbMenuItem.AutoExecuteSingleItem) {
                                bulbMenuItem.ExecutableItem.Execute();
                                return;
                            }
                        }

                        // make menu keys
                        var keys = new BulbKeysBuilder().BuildMenuKeys(allMenuItems);
                        if (keys.Count == 0)
                            return; // nothing to show

                        // Show the menu.
                        myBulbMenuComponent.ShowBulbMenu(keys,
                            new PopupWindowContextSource(
                                lf => {
                                    // Anchors the popup to the mark's own on-screen bounds in
                                    // pixels; Element is set here because the click came from it.
                                    var rect = new AnchoringRect(lf) {
                                        Rectangle =
                                        { Value = HwndSourceEx.GetElementBoundsInScreenPixels(Element)} 
                                    };

                                    // A single anchoring with Opposite_Extend on both axes.
                                    var anchoring = new[]
                                                        {
                                                            new Anchoring2D(Anchoring.Opposite_Extend,
                                                                            Anchoring.Opposite_Extend)
                                                        };


                                    // Builds the popup context from the main-window context,
                                    // replacing its layouter with a docking layouter whose anchor
                                    // rectangle is shifted by the negated
                                    // JetPopupMenu.CaptionLocation on both axes.
                                    return myMainWindowPopupWindowContext
                                        .Create(lf)
                                        .OverrideLayouter(
                                            lf, mlf => new DockingLayouter(mlf,
                                                                                 rect.Transform(mlf,
                                                                                                new Vector(
                                                                                                    -JetPopupMenu.
                                                                                                         CaptionLocation
                                                                                                         .X,
                                                                                                    -JetPopupMenu.
                                                                                                         CaptionLocation
                                                                                                         .Y)),
                                                                                 anchoring,
                                                                                 0,
                                                                                 true));
                                }));
                    }));
                });
            }

           
            #endregion
            }

        #endregion
    }
}
