// Stand-in for the platform's PSI files of a solution: the stand-in's documents are never edited, so each is always parsed as it is.
using JetBrains.ProjectModel;

namespace JetBrains.ReSharper.Psi.Files
{
  [SolutionComponent]
  public class PsiFiles : IPsiFiles
  {
    public bool AllDocumentsAreCommitted => true;

    public void AssertAllDocumentAreCommitted()
    {
      if (!AllDocumentsAreCommitted) JetBrains.Util.Assertion.Fail("All documents should be committed");
    }
  }
}
