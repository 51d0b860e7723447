// Stand-in for the platform's detector of the line endings of documents.
using JetBrains.Application;

namespace JetBrains.ReSharper.Psi.EditorConfig
{
  [ShellComponent]
  public class DocumentLineEndingsDetector
  {
  }
}
