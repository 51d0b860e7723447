// Stand-in for the platform's document manager of a solution: one document per project file, made from the file's text.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using JetBrains.Annotations;
using JetBrains.DocumentModel;
using JetBrains.DocumentModel.Impl;
using JetBrains.ProjectModel;

namespace JetBrains.DocumentManagers
{
  [SolutionComponent]
  public class DocumentManager
  {
    private readonly Dictionary<IProjectFile, IDocument> myDocuments = new Dictionary<IProjectFile, IDocument>();

    [NotNull]
    public IDocument GetOrCreateDocument([NotNull] IProjectFile projectFile)
    {
      lock (myDocuments)
      {
        if (!myDocuments.TryGetValue(projectFile, out var document))
        {
          var path = projectFile.Location.FullPath;
          myDocuments[projectFile] = document = new DocumentImpl(File.Exists(path) ? File.ReadAllText(path) : "");
        }
        return document;
      }
    }

    [CanBeNull]
    public IProjectFile TryGetProjectFile([NotNull] IDocument document)
    {
      lock (myDocuments)
        return myDocuments.Where(pair => pair.Value == document).Select(pair => pair.Key).FirstOrDefault();
    }
  }
}
