// Stand-in for the platform's document manager of a solution: one document per project file, made from the file's text; a document
// takes the file's new text when the program writes the file anew, told to its text controls as a change of the document (no document
// here is edited: the editors are read-only).
using System.Collections.Generic;
using System.IO;
using System.Linq;
using JetBrains.Annotations;
using JetBrains.DocumentModel;
using JetBrains.DocumentModel.Impl;
using JetBrains.ProjectModel;
using JetBrains.Util;

namespace JetBrains.DocumentManagers
{
  [SolutionComponent]
  public class DocumentManager
  {
    private readonly DocumentChangeManager myDocumentChangeManager;
    private readonly Dictionary<IProjectFile, IDocument> myDocuments = new Dictionary<IProjectFile, IDocument>();
    private readonly Dictionary<IDocument, IProjectFile> myFiles = new Dictionary<IDocument, IProjectFile>();

    public DocumentManager([NotNull] DocumentChangeManager documentChangeManager)
    {
      myDocumentChangeManager = documentChangeManager;
    }

    [NotNull]
    public IDocument GetOrCreateDocument([NotNull] IProjectFile projectFile)
    {
      lock (myDocuments)
      {
        if (!myDocuments.TryGetValue(projectFile, out var document))
          myFiles[myDocuments[projectFile] = document = new DocumentImpl(Read(projectFile.Location))] = projectFile;
        else
          FollowFile(projectFile.Location);
        return document;
      }
    }

    /// <summary>The documents of a file written anew (a type decompiled under other options, other IL) take its text.</summary>
    public void FollowFile([NotNull] FileSystemPath file)
    {
      var text = Read(file);
      lock (myDocuments)
        foreach (var document in myDocuments.Where(d => d.Key.Location == file && d.Value.GetText() != text).Select(d => (DocumentImpl) d.Value).ToList())
        {
          var change = new DocumentChange(document, 0, document.GetTextLength(), text);
          document.SetText(text);
          myDocumentChangeManager.ChangeManager.OnProviderChanged(myDocumentChangeManager, change);
        }
    }

    [NotNull]
    private static string Read([NotNull] FileSystemPath file) => file.ExistsFile ? File.ReadAllText(file.FullPath) : "";

    [CanBeNull]
    public IProjectFile TryGetProjectFile([NotNull] IDocument document)
    {
      lock (myDocuments)
        return myFiles.TryGetValue(document, out var file) ? file : null;
    }
  }
}
