// Stand-in for the platform's model of the IL viewer: the program's model derives from it and turns keyword highlighting off.
using JetBrains.Annotations;
using JetBrains.Application.Parts;
using JetBrains.Application.Threading;
using JetBrains.DocumentManagers;
using JetBrains.ProjectModel;
using JetBrains.ReSharper.ExternalSources.ILViewer.Highlighting;
using JetBrains.TextControl;
using JetBrains.UI.ToolWindowManagement;

namespace JetBrains.ReSharper.ExternalSources.ILViewer
{
  public abstract class BaseIlViewerModel
  {
    protected BaseIlViewerModel([NotNull] ISolution solution, [NotNull] DocumentManager documentManager, [NotNull] ITextControlManager textControlManager,
      [NotNull] IShellLocks shellLocks, [NotNull] ILazy<ToolWindowManager> toolWindowManager, [NotNull] IlSynchronizationHighlightingManager highlightingManager,
      [NotNull] IRunningDocuments runningDocuments)
    {
    }

    protected virtual bool IsKeywordsHighlightingNeeded([NotNull] IProjectFile projectFile) => true;
  }
}
