// Stand-in for the platform's tool window of the generation log; there is no window to show here.
using JetBrains.ProjectModel;

namespace JetBrains.ReSharper.ExternalSources.Generation.ToolWindow
{
  [SolutionComponent]
  public class GenerationWindowManager
  {
    public void ShowGenerationWindow()
    {
    }
  }
}
