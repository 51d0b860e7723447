// Stand-in for the platform's document manager of a solution: one document per project file, made from the file's text (again once the file is written anew).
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
    private readonly Dictionary<IDocument, IProjectFile> myFiles = new Dictionary<IDocument, IProjectFile>();

    [NotNull]
    public IDocument GetOrCreateDocument([NotNull] IProjectFile projectFile)
    {
      lock (myDocuments)
      {
        var path = projectFile.Location.FullPath;
        var text = File.Exists(path) ? File.ReadAllText(path) : "";
        // A file written again since (a type decompiled under other options, other IL) gets a document of its new text; an
        // editor made before keeps its own.
        if (!myDocuments.TryGetValue(projectFile, out var document) || document.GetText() != text)
          myFiles[myDocuments[projectFile] = document = new DocumentImpl(text)] = projectFile;
        return document;
      }
    }

    [CanBeNull]
    public IProjectFile TryGetProjectFile([NotNull] IDocument document)
    {
      lock (myDocuments)
        return myFiles.TryGetValue(document, out var file) ? file : null;
    }
  }
}
