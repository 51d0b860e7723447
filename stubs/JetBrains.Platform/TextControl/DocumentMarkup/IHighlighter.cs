// Stand-in for the platform's highlighter: a marked range of a document with its attributes, layer and tooltip.
using JetBrains.DocumentModel;
using JetBrains.TextControl.Data;

namespace JetBrains.TextControl.DocumentMarkup
{
  public interface IHighlighter : IRangeable
  {
    IDocument Document { get; }

    string ToolTip { get; }

    /// <summary>The name of the shared attributes, or null for attributes of this highlighter alone.</summary>
    string AttributeId { get; }

    TextAttributes Attributes { get; }

    int Layer { get; }

    /// <summary>False once the highlighter is removed from its markup.</summary>
    bool IsValid { get; }

    IGutterMark GutterMark { get; }

    IGutterMarkInfo GutterMarkInfo { get; }
  }
}
