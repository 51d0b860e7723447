/*
 * Blocks saves of one document, matched by its project file location, until the returned handle is
 * disposed.
 */
using System;
using JetBrains.DataFlow;
using JetBrains.DocumentManagers;
using JetBrains.DocumentModel.Storage;
using JetBrains.Lifetimes;
using JetBrains.Util;

namespace JetBrains.DotPeek.Hacks
{
  internal static class DocumentSavePreventor
  {
    public static IDisposable PreventDocumentSave(VirtualFileSystemPath documentPath, IDocumentStorageHelpers documentStorageHelpers)
    {
      // Rooted in the eternal lifetime, so the save handler stays subscribed until the returned
      // disposable terminates it.
      var lifetimeDefinition = Lifetime.Define(Lifetime.Eternal, "DocumentSavePreventor");
      documentStorageHelpers.BeforeDocumentSaved.Advise(lifetimeDefinition.Lifetime, args =>
      {
        var savedArgs = args as BeforeProjectFileBasedDocumentSavedEventArgs;
        if (savedArgs == null)
          return;
        if (savedArgs.ProjectFile.Location != documentPath)
          return;
        // Saves already canceled or in conflict with the persisted version are left alone.
        if (!args.IsConflictWithPersistentVersion && !args.IsCanceled)
          args.Cancel();
      });
      return Disposable.CreateAction(() => lifetimeDefinition.Terminate());
    }
  }
}
