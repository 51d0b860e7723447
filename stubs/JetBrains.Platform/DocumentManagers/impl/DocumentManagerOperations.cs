// Stand-in for the platform's operations on the documents of a solution: listeners hear of a save before it happens (no document is saved here).
using System;

namespace JetBrains.DocumentManagers.impl
{
  [ProjectModel.SolutionComponent]
  public class DocumentManagerOperations
  {
    public event Action<BeforeSavedEventArgs> BeforeDocumentSaved;
  }
}
