// Stand-in for Actipro's view of a syntax editor.
using System;
using System.Collections.Generic;
using System.Windows;
using ActiproSoftware.Text;
using ActiproSoftware.Windows.Controls.SyntaxEditor.Margins;

namespace ActiproSoftware.Windows.Controls.SyntaxEditor
{
  public interface IEditorView : ITextView
  {
    SyntaxEditor SyntaxEditor { get; }

    FrameworkElement VisualElement { get; }

    Text.Utility.PropertyDictionary Properties { get; }

    IEnumerable<IEditorViewMargin> Margins { get; }

    IEnumerable<ITextViewLine> VisibleViewLines { get; }

    ITextViewLine GetViewLine(TextPosition position);

    Point TransformFromTextArea(Point point);

    Rect TransformFromTextArea(Rect rect);

    Point TransformToTextArea(Point point);

    bool IsActive { get; }

    void Activate();

    string SelectedText { get; }

    string GetCurrentWordText();

    IEditorViewSelection Selection { get; }

    IEditorViewSearcher Searcher { get; }

    Rect TextAreaViewportBounds { get; }

    Adornments.IAdornmentLayer GetAdornmentLayer(Adornments.AdornmentLayerDefinition definition);

    event EventHandler Closed;

    event EventHandler MarginsDestroyed;

    event EventHandler<TextViewTextAreaLayoutEventArgs> TextAreaLayout;
  }
}
