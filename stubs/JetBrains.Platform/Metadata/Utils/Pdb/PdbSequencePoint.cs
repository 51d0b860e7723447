// Stand-in for the platform's sequence point: where in which source file a piece of a method is.
using JetBrains.Annotations;

namespace JetBrains.Metadata.Utils.Pdb
{
  public class PdbSequencePoint
  {
    public PdbSequencePoint([NotNull] string document, int startLine, int startColumn, int endLine, int endColumn)
    {
      Document = document;
      StartLine = startLine;
      StartColumn = startColumn;
      EndLine = endLine;
      EndColumn = endColumn;
    }

    [NotNull] public string Document { get; }
    public int StartLine { get; }
    public int StartColumn { get; }
    public int EndLine { get; }
    public int EndColumn { get; }
  }
}
