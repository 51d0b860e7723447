// Stand-in for Actipro's view of a syntax editor: its selection over the editor's document, its properties and margins
// (it lays out no lines).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using ActiproSoftware.Text;
using ActiproSoftware.Windows.Controls.SyntaxEditor.Margins;

namespace ActiproSoftware.Windows.Controls.SyntaxEditor
{
  internal class EditorView : IEditorView
  {
    private List<IEditorViewMargin> myMargins;
    private readonly Dictionary<string, Adornments.IAdornmentLayer> myAdornmentLayers = new Dictionary<string, Adornments.IAdornmentLayer>();

    public EditorView(SyntaxEditor syntaxEditor)
    {
      SyntaxEditor = syntaxEditor;
      Selection = new EditorViewSelection(syntaxEditor);
    }

    public SyntaxEditor SyntaxEditor { get; }
    public FrameworkElement VisualElement => SyntaxEditor;
    public Text.Utility.PropertyDictionary Properties { get; } = new Text.Utility.PropertyDictionary();
    public IEnumerable<IEditorViewMargin> Margins => myMargins ?? (myMargins = SyntaxEditor.ViewMarginFactories.SelectMany(f => f.CreateMargins(this)).ToList());
    /// <summary>
    /// No lines are laid out: none are visible, and GetViewLine gives a hidden line with empty
    /// bounds, while Actipro returns laid-out lines.
    /// </summary>
    public IEnumerable<ITextViewLine> VisibleViewLines => new ITextViewLine[0];
    public ITextViewLine GetViewLine(TextPosition position) => new HiddenLine(position);
    /// <summary>
    /// Identity transforms with no margin or scroll offset, unlike Actipro.
    /// </summary>
    public Point TransformFromTextArea(Point point) => point;
    public Rect TransformFromTextArea(Rect rect) => rect;
    public Point TransformToTextArea(Point point) => point;
    public bool IsActive => true;
    public void Activate() { }
    public IEditorViewSelection Selection { get; }
    /// <summary>
    /// Null here, while Actipro's view has a searcher.
    /// </summary>
    public IEditorViewSearcher Searcher => null;

    public string SelectedText
    {
      get
      {
        var text = SyntaxEditor.Document.CurrentSnapshot.Text;
        return text.Substring(Selection.StartOffset, Selection.EndOffset - Selection.StartOffset);
      }
    }

    public string GetCurrentWordText()
    {
      var text = SyntaxEditor.Document.CurrentSnapshot.Text;
      int start, end;
      EditorViewSelection.FindWord(text, Selection.CaretOffset, out start, out end);
      return text.Substring(start, end - start);
    }

    public Rect TextAreaViewportBounds => new Rect(0, 0, SyntaxEditor.ActualWidth, SyntaxEditor.ActualHeight);

    public Adornments.IAdornmentLayer GetAdornmentLayer(Adornments.AdornmentLayerDefinition definition)
    {
      Adornments.IAdornmentLayer layer;
      if (!myAdornmentLayers.TryGetValue(definition.Key, out layer))
        myAdornmentLayers[definition.Key] = layer = new Adornments.AdornmentLayer();
      return layer;
    }

    /// <summary>
    /// Never raised in this stub.
    /// </summary>
    public event EventHandler Closed = delegate { };
    public event EventHandler MarginsDestroyed = delegate { };
    public event EventHandler<TextViewTextAreaLayoutEventArgs> TextAreaLayout = delegate { };

    private class HiddenLine : ITextViewLine
    {
      public HiddenLine(TextPosition position) { PositionRange = new TextPositionRange(position, position); }

      public TextPositionRange PositionRange { get; }
      public TextViewLineVisibility Visibility => TextViewLineVisibility.Hidden;
      public Rect Bounds => Rect.Empty;
    }
  }
}
