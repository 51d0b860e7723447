// Stand-in for the platform's file of a project: where it is and its kind.
using JetBrains.Util;

namespace JetBrains.ProjectModel
{
  public interface IProjectFile
  {
    FileSystemPath Location { get; }

    string Name { get; }

    ProjectFileType LanguageType { get; }
  }
}
