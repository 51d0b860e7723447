// Stand-in for the platform's shared settings layer of a solution; the stand-in keeps the settings of the shell.
namespace JetBrains.ProjectModel.Settings.Storages
{
  [SolutionComponent]
  public class SolutionSettingsStorageShared
  {
  }
}
