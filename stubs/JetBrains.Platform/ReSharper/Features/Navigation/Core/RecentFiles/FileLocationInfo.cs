// Stand-in for the platform's place in a file that the recent-files list keeps.
using JetBrains.Annotations;
using JetBrains.ProjectModel;

namespace JetBrains.ReSharper.Features.Navigation.Core.RecentFiles
{
  public sealed class FileLocationInfo
  {
    [CanBeNull] private readonly IProjectFile myProjectFile;

    public FileLocationInfo([CanBeNull] IProjectFile projectFile) { myProjectFile = projectFile; }

    /// <summary>The file of the location; null for a location that has none.</summary>
    [CanBeNull] public IProjectFile GetProjectFile([NotNull] ProjectModelElementPointerManager pointerManager) => myProjectFile;
  }
}
