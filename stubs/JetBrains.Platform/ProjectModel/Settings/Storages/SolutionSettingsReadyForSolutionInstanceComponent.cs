// Stand-in for the platform's mark that a solution's settings are ready.
namespace JetBrains.ProjectModel.Settings.Storages
{
  [SolutionInstanceComponent]
  public class SolutionSettingsReadyForSolutionInstanceComponent
  {
  }
}
