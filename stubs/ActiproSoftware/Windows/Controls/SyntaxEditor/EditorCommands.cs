// Stand-in for Actipro's editing commands of a syntax editor, each a WPF routed command that the editor binds.
using System.Windows.Input;

namespace ActiproSoftware.Windows.Controls.SyntaxEditor
{
  public static class EditorCommands
  {
    /// <summary>
    /// Only some of Actipro's editor commands are declared here. Each is a bare routed command with
    /// no text or input gestures, so it does nothing until an element binds it. Actipro's
    /// EditorCommands has more, such as Indent, Outdent and ToggleOverwriteMode.
    /// </summary>
    public static RoutedCommand Backspace { get; } = new RoutedCommand("Backspace", typeof(EditorCommands));
    public static RoutedCommand CollapseToDefinitions { get; } = new RoutedCommand("CollapseToDefinitions", typeof(EditorCommands));
    public static RoutedCommand CopyToClipboard { get; } = new RoutedCommand("CopyToClipboard", typeof(EditorCommands));
    public static RoutedCommand CutToClipboard { get; } = new RoutedCommand("CutToClipboard", typeof(EditorCommands));
    public static RoutedCommand Delete { get; } = new RoutedCommand("Delete", typeof(EditorCommands));
    public static RoutedCommand DeleteToNextWord { get; } = new RoutedCommand("DeleteToNextWord", typeof(EditorCommands));
    public static RoutedCommand DeleteToPreviousWord { get; } = new RoutedCommand("DeleteToPreviousWord", typeof(EditorCommands));
    public static RoutedCommand InsertLineBreak { get; } = new RoutedCommand("InsertLineBreak", typeof(EditorCommands));
    public static RoutedCommand InsertTabStopOrIndent { get; } = new RoutedCommand("InsertTabStopOrIndent", typeof(EditorCommands));
    public static RoutedCommand MoveDown { get; } = new RoutedCommand("MoveDown", typeof(EditorCommands));
    public static RoutedCommand MoveLeft { get; } = new RoutedCommand("MoveLeft", typeof(EditorCommands));
    public static RoutedCommand MovePageDown { get; } = new RoutedCommand("MovePageDown", typeof(EditorCommands));
    public static RoutedCommand MovePageUp { get; } = new RoutedCommand("MovePageUp", typeof(EditorCommands));
    public static RoutedCommand MoveRight { get; } = new RoutedCommand("MoveRight", typeof(EditorCommands));
    public static RoutedCommand MoveToDocumentEnd { get; } = new RoutedCommand("MoveToDocumentEnd", typeof(EditorCommands));
    public static RoutedCommand MoveToDocumentStart { get; } = new RoutedCommand("MoveToDocumentStart", typeof(EditorCommands));
    public static RoutedCommand MoveToLineEnd { get; } = new RoutedCommand("MoveToLineEnd", typeof(EditorCommands));
    public static RoutedCommand MoveToLineStart { get; } = new RoutedCommand("MoveToLineStart", typeof(EditorCommands));
    public static RoutedCommand MoveToNextWord { get; } = new RoutedCommand("MoveToNextWord", typeof(EditorCommands));
    public static RoutedCommand MoveToPreviousWord { get; } = new RoutedCommand("MoveToPreviousWord", typeof(EditorCommands));
    public static RoutedCommand MoveUp { get; } = new RoutedCommand("MoveUp", typeof(EditorCommands));
    public static RoutedCommand PasteFromClipboard { get; } = new RoutedCommand("PasteFromClipboard", typeof(EditorCommands));
    public static RoutedCommand Redo { get; } = new RoutedCommand("Redo", typeof(EditorCommands));
    public static RoutedCommand SelectAll { get; } = new RoutedCommand("SelectAll", typeof(EditorCommands));
    public static RoutedCommand SelectDown { get; } = new RoutedCommand("SelectDown", typeof(EditorCommands));
    public static RoutedCommand SelectLeft { get; } = new RoutedCommand("SelectLeft", typeof(EditorCommands));
    public static RoutedCommand SelectPageDown { get; } = new RoutedCommand("SelectPageDown", typeof(EditorCommands));
    public static RoutedCommand SelectPageUp { get; } = new RoutedCommand("SelectPageUp", typeof(EditorCommands));
    public static RoutedCommand SelectRight { get; } = new RoutedCommand("SelectRight", typeof(EditorCommands));
    public static RoutedCommand SelectToDocumentEnd { get; } = new RoutedCommand("SelectToDocumentEnd", typeof(EditorCommands));
    public static RoutedCommand SelectToDocumentStart { get; } = new RoutedCommand("SelectToDocumentStart", typeof(EditorCommands));
    public static RoutedCommand SelectToLineEnd { get; } = new RoutedCommand("SelectToLineEnd", typeof(EditorCommands));
    public static RoutedCommand SelectToLineStart { get; } = new RoutedCommand("SelectToLineStart", typeof(EditorCommands));
    public static RoutedCommand SelectToNextWord { get; } = new RoutedCommand("SelectToNextWord", typeof(EditorCommands));
    public static RoutedCommand SelectToPreviousWord { get; } = new RoutedCommand("SelectToPreviousWord", typeof(EditorCommands));
    public static RoutedCommand SelectUp { get; } = new RoutedCommand("SelectUp", typeof(EditorCommands));
    public static RoutedCommand StartAutomaticOutlining { get; } = new RoutedCommand("StartAutomaticOutlining", typeof(EditorCommands));
    public static RoutedCommand StopHidingCurrent { get; } = new RoutedCommand("StopHidingCurrent", typeof(EditorCommands));
    public static RoutedCommand StopOutlining { get; } = new RoutedCommand("StopOutlining", typeof(EditorCommands));
    public static RoutedCommand ToggleAllOutliningExpansion { get; } = new RoutedCommand("ToggleAllOutliningExpansion", typeof(EditorCommands));
    public static RoutedCommand ToggleOutliningExpansion { get; } = new RoutedCommand("ToggleOutliningExpansion", typeof(EditorCommands));
    public static RoutedCommand Undo { get; } = new RoutedCommand("Undo", typeof(EditorCommands));
  }
}
