/*
 * Provides dotPeek's IL viewer model by forwarding all dependencies to BaseIlViewerModel. It
 * overrides one decision: keyword highlighting is reported as not needed.
 */
using JetBrains.Application.Components;
using JetBrains.Application.Parts;
using JetBrains.Application.Threading;
using JetBrains.UI.ToolWindowManagement;
using JetBrains.DocumentManagers;
using JetBrains.DocumentModel;
using JetBrains.ProjectModel;
using JetBrains.ReSharper.ExternalSources.ILViewer;
using JetBrains.ReSharper.ExternalSources.ILViewer.Highlighting;
using JetBrains.TextControl;

namespace JetBrains.DotPeek.ReSharper
{
  [SolutionComponent(InstantiationEx.LegacyDefault)]
  public class DotPeekIlViewerModel : BaseIlViewerModel
  {
    public DotPeekIlViewerModel(
      ISolution solution,
      DocumentManager documentManager,
      ITextControlManager textControlManager,
      IShellLocks shellLocks,
      ILazy<ToolWindowManager> toolWindowManager,
      IlSynchronizationHighlightingManager highlightingManager,
      IRunningDocuments runningDocuments) : base(solution, documentManager, textControlManager, shellLocks, toolWindowManager,
        highlightingManager, runningDocuments)
    {
    }

    /// <summary>
    /// The project file is never inspected, so every file gets the same false answer and no keyword
    /// highlighting is requested.
    /// </summary>
    protected override bool IsKeywordsHighlightingNeeded(IProjectFile projectFile) => false;
  }
}
