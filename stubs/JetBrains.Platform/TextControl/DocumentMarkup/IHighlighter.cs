// Stand-in for the platform's highlighter: a marked range of a document with its tooltip.
using JetBrains.DocumentModel;
using JetBrains.TextControl.Data;

namespace JetBrains.TextControl.DocumentMarkup
{
  public interface IHighlighter : IRangeable
  {
    IDocument Document { get; }

    string ToolTip { get; }
  }
}
