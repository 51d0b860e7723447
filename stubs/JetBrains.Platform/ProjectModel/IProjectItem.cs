// Stand-in for the platform's project item: a file or folder of a project, at its location on disk.
using JetBrains.Annotations;
using JetBrains.Util;

namespace JetBrains.ProjectModel
{
  public interface IProjectItem : IProjectModelElement
  {
    [NotNull] FileSystemPath Location { get; }
  }
}
