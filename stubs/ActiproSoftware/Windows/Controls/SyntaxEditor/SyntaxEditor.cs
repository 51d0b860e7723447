// Stand-in for Actipro's syntax editor control: its document, its one view and its settings (it draws nothing); it takes its
// editing commands, which change nothing here.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ActiproSoftware.Windows.Controls.SyntaxEditor.Margins;

namespace ActiproSoftware.Windows.Controls.SyntaxEditor
{
  public class SyntaxEditor : Control
  {
    private EditorView myActiveView;

    public SyntaxEditor()
    {
      foreach (var command in typeof(EditorCommands).GetProperties().Select(property => (RoutedCommand) property.GetValue(null)))
        CommandBindings.Add(new CommandBinding(command, (sender, args) => args.Handled = true, (sender, args) => args.CanExecute = args.Handled = true));
    }

    public IEditorDocument Document { get; set; } = new EditorDocument();

    /// <summary>The editor's one view, made with the margins of the factories when first asked for.</summary>
    public IEditorView ActiveView => myActiveView ?? (myActiveView = new EditorView(this));

    public IList<IEditorViewMarginFactory> ViewMarginFactories { get; } = new List<IEditorViewMarginFactory>();

    public bool AreWordWrapGlyphsVisible { get; set; }
    public WordWrapMode WordWrapMode { get; set; }
    public bool IsLineNumberMarginVisible { get; set; }
    public bool IsWhitespaceVisible { get; set; }
    public bool IsDocumentReadOnly => Document.IsReadOnly;

    public event EventHandler<TextViewEventArgs> ViewOpened = delegate { };
    public event EventHandler<TextViewEventArgs> ViewClosed = delegate { };
    public event EventHandler<EditorViewSearchEventArgs> ViewSearch = delegate { };

    public void ShowPrintDialog() { }
    public void ShowPrintPreviewDialog() { }

    public IHitTestResult HitTest(Point point) => null;
  }
}
