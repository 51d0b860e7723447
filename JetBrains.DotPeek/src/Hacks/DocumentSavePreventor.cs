/*
 * Blocks saves of one document for as long as an instance lives. The constructor subscribes to the
 * document manager's before-save event, the handler cancels saves of the matching path, and
 * Dispose unsubscribes. A using block around the guarded work keeps subscribe and unsubscribe
 * paired.
 */
using System;
using JetBrains.DocumentManagers.impl;
using JetBrains.ProjectModel;
using JetBrains.Util;

namespace JetBrains.DotPeek.Hacks
{
  internal class DocumentSavePreventor : IDisposable
  {
    private readonly FileSystemPath myDocumentPath;
    private readonly DocumentManagerOperations myDocumentManagerOperations;
    private bool myIsDisposed;

    public DocumentSavePreventor(FileSystemPath documentPath, DocumentManagerOperations documentManagerOperations)
    {
      myDocumentPath = documentPath;
      myDocumentManagerOperations = documentManagerOperations;
      myIsDisposed = false;
      myDocumentManagerOperations.BeforeDocumentSaved += DocumentOperationsOnBeforeDocumentSaved;
    }

    private void DocumentOperationsOnBeforeDocumentSaved(BeforeSavedEventArgs args)
    {
      // Saves of any other file pass through untouched; the match is by file system path.
      if (args.ProjectFile.Location != myDocumentPath) return;
      
      // A save that is already cancelled is left alone, and a save flagged as conflicting with the
      // persistent version is not cancelled here.
      if (!args.IsConflictWithPersistentVersion && !args.IsCanceled)
        args.Cancel();
    }

    public void Dispose()
    {
      // The flag makes a second Dispose a no-op, so the handler is never removed twice.
      if (myIsDisposed) return;
      myDocumentManagerOperations.BeforeDocumentSaved -= DocumentOperationsOnBeforeDocumentSaved;
      myIsDisposed = true;
    }
  }
}
