/*
 * Shows taskbar progress while sources are being generated. Each time IsGenerating turns true the
 * state goes to Normal, and when that period or the component's lifetime ends it returns to None.
 */
using JetBrains.Application.StdApplicationUI.TaskBar;
using JetBrains.DataFlow;
using JetBrains.Lifetimes;
using JetBrains.ProjectModel;
using JetBrains.ReSharper.ExternalSources.Generation;

namespace JetBrains.DotPeek.SymbolServer
{
  [SolutionComponent]
  public class StandaloneTaskBarGenerationProgress
  {
    public StandaloneTaskBarGenerationProgress(Lifetime lifetime, ITaskBarManager taskBarManager, GenerationManager generationManager)
    {
      generationManager.IsGenerating.WhenTrue(lifetime, lt => lt.AddBracket(
        () => taskBarManager.SetProgressState(TaskBarProgressState.Normal),
        () => taskBarManager.SetProgressState(TaskBarProgressState.None)));
    }
  }
}
