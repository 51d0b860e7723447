using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using ActiproSoftware.Windows.Controls.SyntaxEditor;
using ActiproSoftware.Windows.Controls.SyntaxEditor.Margins;
using ActiproSoftware.Text.Utility;

namespace JetBrains.Standalone.TextControl.TextControl.Internal
{
  /// <summary>
  /// Right-hand margin beside the text area whose content is a single swappable child element;
  /// until one is set, the panel itself is the visual.
  /// </summary>
  internal class ActiproEditorViewErrorStripeMargin : DockPanel, IEditorViewMargin
  {
    private readonly IEditorView myView;
    private FrameworkElement myVisualElement;
    /// <summary>
    /// Matching the system vertical scroll bar width lines the stripe up with a scroll bar next to
    /// it.
    /// </summary>
    private readonly double MarginWidth = SystemParameters.VerticalScrollBarWidth;
    /// <summary>
    /// Asks the editor to put this margin before the margin keyed "Word-Wrap Glyph".
    /// </summary>
    private readonly IEnumerable<Ordering> myOrderings = new[]
      {
        new Ordering("Word-Wrap Glyph", OrderPlacement.Before)
      };

    public ActiproEditorViewErrorStripeMargin(IEditorView view)
    {
      myView = view;

      // Both handlers are removed once margins are destroyed, so the view keeps no reference to
      // this margin afterward.
      myView.MarginsDestroyed += myView_OnMarginsDestroyed;
      myView.TextAreaLayout += myView_OnTextAreaLayout;
      myVisualElement = null;
      Width = MarginWidth;
      Background = SystemColors.WindowBrush;
      // Make the last child applied fill the entire space of the host panel
      this.LastChildFill = true;
    }

    void myView_OnTextAreaLayout(object sender, TextViewTextAreaLayoutEventArgs args)
    {
    }

    private void myView_OnMarginsDestroyed(object sender, EventArgs args)
    {
      myView.MarginsDestroyed -= myView_OnMarginsDestroyed;
      myView.TextAreaLayout -= myView_OnTextAreaLayout;
    }

    #region IEditorViewMargin Members

    /// <summary>
    /// Gets the key associated with the object.
    /// </summary>
    public string Key
    {
      get
      {
        return "ErrorStripeMargin";
      }
    }

    /// <summary>
    /// Gets a collection of orderings.
    /// </summary>
    public IEnumerable<Ordering> Orderings
    {
      get
      {
        return myOrderings;
      }
    }

    /// <summary>
    /// Gets the visual element used to render the margin.
    /// </summary>
    public FrameworkElement VisualElement
    {
      get
      {
        // Falls back to this panel so callers always get a non-null element.
        return myVisualElement ?? this;
      }
      set
      {
        // The old child is hidden and removed first, so the panel holds at most one child.
        if (myVisualElement != null)
        {
          myVisualElement.Visibility = Visibility.Collapsed;
          Children.Remove(myVisualElement);
        }
        myVisualElement = value;
        // Adding a null value throws here; setting the same element again removes and re-adds it.
        Children.Add(myVisualElement);
        myVisualElement.Visibility = Visibility.Visible;
        InvalidateVisual();
      }
    }

    /// <summary>
    /// Gets the placement of the margin relative to the text area.
    /// </summary>
    public EditorViewMarginPlacement Placement
    {
      get
      {
        // Places the margin outside on the right, next to the text area.
        return EditorViewMarginPlacement.RightAdjacentOuter;
      }
    }

    #endregion
  }
}
