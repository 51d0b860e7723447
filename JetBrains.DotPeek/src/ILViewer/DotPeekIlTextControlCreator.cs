/*
 * Builds WPF text controls for the IL viewer, bound to a file location. CreateTextControl looks up
 * the project file at that location in the solution. If none exists, it adds one to the
 * miscellaneous files project inside a transaction. It then gets the document for that file and
 * creates a syntax editor text control in a dummy window frame. The control and the frame are tied
 * to the caller's lifetime, and the frame is also released when the control's own lifetime ends.
 * The constructor only stores the injected components.
 */
using System.Linq;
using JetBrains.Application;
using JetBrains.Application.Threading;
using JetBrains.DocumentManagers;
using JetBrains.DocumentManagers.Transactions;
using JetBrains.DocumentModel;
using JetBrains.DotPeek.ReSharper;
using JetBrains.ProjectModel;
using JetBrains.ReSharper.ExternalSources.ILViewer;
using JetBrains.Standalone.Ide.Editors;
using JetBrains.Standalone.TextControl.TextControl;
using JetBrains.TextControl;
using JetBrains.Threading;
using JetBrains.UI.WindowManagement;
using JetBrains.Util;
using DataFlow_Lifetime = JetBrains.DataFlow.Lifetime;
using NullProgressIndicator = JetBrains.Util.NullProgressIndicator;

namespace JetBrains.DotPeek.ILViewer
{
  [SolutionComponent]
  public class DotPeekIlTextControlCreator : IlTextControlCreator
  {
    private readonly ISolution mySolution;
    private readonly IShellLocks myLocks;
    private readonly EditorFactoryManager myEditorFactoryManager;
    private readonly DocumentManager myDocumentManager;
    private readonly SyntaxEditorTextControlCreator mySyntaxEditorTextControlCreator;

    public DotPeekIlTextControlCreator(ISolution solution, IShellLocks locks, EditorFactoryManager editorFactoryManager, DocumentManager documentManager, SyntaxEditorTextControlCreator syntaxEditorTextControlCreator)
    {
      mySolution = solution;
      myLocks = locks;
      myEditorFactoryManager = editorFactoryManager;
      myDocumentManager = documentManager;
      mySyntaxEditorTextControlCreator = syntaxEditorTextControlCreator;
    }

    /// <summary>
    /// The out parameter hands back the control itself, while the return value is its WPF element
    /// for hosting in the UI.
    /// </summary>
    public override System.Windows.UIElement CreateTextControl(FileSystemPath location, DataFlow_Lifetime lifetime, out ITextControl textControl)
    {
      // The frame is not disposed here; the lifetime actions registered in the overload below own
      // it and dispose it.
      var windowFrame = WindowFrame.CreateDummyFrame(myLocks);

      // Only the first project file at the location is used; other project items there are
      // ignored.
      var projectFile = mySolution.FindProjectItemsByLocation(location).OfType<IProjectFile>().FirstOrDefault();
      if (projectFile == null)
      {
        // With DefaultAction.Rollback, leaving the using block without a commit, for example when
        // AddFile throws, rolls back the added file.
        using (var transactionCookie = mySolution.CreateTransactionCookie(DefaultAction.Rollback, "AddNewFile", NullProgressIndicator.Instance))
        {
          projectFile = transactionCookie.AddFile(mySolution.MiscFilesProject, location);
          // Commit has to happen before the cookie is disposed, or the default rollback would
          // discard the new file.
          transactionCookie.Commit(NullProgressIndicator.Instance);
        }
      }

      IWpfTextControl result = CreateTextControl(lifetime, projectFile, windowFrame);
      textControl = result;
      return result.Element;
    }

    IWpfTextControl CreateTextControl(DataFlow_Lifetime lifetime, IProjectFile projectFile, WindowFrame windowFrame)
    {
      // GetOrCreateDocument reuses an existing document for the project file rather than always
      // making a new one.
      var document = myDocumentManager.GetOrCreateDocument(projectFile);
      var parms = new CreateWpfTextControlParams(document, windowFrame);
      var textControl = mySyntaxEditorTextControlCreator.CreateTextControl<IWpfTextControl>(lifetime, parms);

      // A shared flag lets whichever lifetime ends first run its cleanup and stops the other from
      // running again. If the outer lifetime ends first the text control and the frame are
      // disposed; if the control's own lifetime ends first only the frame is disposed.
      var disposed = new[] { false };
      // Registered on the caller's lifetime, so ending it tears down both the control and the
      // frame.
      lifetime.AddAction(() =>
      {
        if (disposed[0])
        {
          return;
        }

        disposed[0] = true;
        textControl.Dispose();
        windowFrame.Dispose();
      });
      // The control is already ending its own lifetime here, so it is not disposed again.
      textControl.Lifetime.AddAction(() =>
      {
        if (disposed[0])
        {
          return;
        }

        disposed[0] = true;
        windowFrame.Dispose();
      });
      return textControl;
    }
  }
}
