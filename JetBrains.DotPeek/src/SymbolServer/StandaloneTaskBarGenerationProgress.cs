/*
 * Shows an indeterminate taskbar progress indicator while symbol generation runs and hides it when
 * generation stops or the component's lifetime ends.
 */
using JetBrains.Application.StdApplicationUI.TaskBar;
using JetBrains.DataFlow;
using JetBrains.ProjectModel;
using JetBrains.ReSharper.ExternalSources.Generation;

namespace JetBrains.DotPeek.SymbolServer
{
  [SolutionComponent]
  public class StandaloneTaskBarGenerationProgress
  {
    public StandaloneTaskBarGenerationProgress(Lifetime lifetime, ITaskBarManager taskBarManager, GenerationManager generationManager)
    {
      // Each time IsGenerating becomes true a nested lifetime opens. The bracket sets the
      // indeterminate state at its start and hides the indicator when that lifetime ends.
      generationManager.IsGenerating.WhenTrue(lifetime, lt => lt.AddBracket(() =>
                                                                                        {
                                                                                          taskBarManager.SetProgressState(
                                                                                            TaskBarProgressState.Indeterminate);
                                                                                        }, 
                                       () => taskBarManager.SetProgressState(TaskBarProgressState.Hidden)));
    }
  }
}
