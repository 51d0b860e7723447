// Stand-in for the platform's file of a project: where it is and its kind.
namespace JetBrains.ProjectModel
{
  public interface IProjectFile : IProjectItem
  {
    string Name { get; }

    ProjectFileType LanguageType { get; }
  }
}
