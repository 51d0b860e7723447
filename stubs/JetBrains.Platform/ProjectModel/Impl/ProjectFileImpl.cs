// Stand-in for the platform's file of a project, at its location; its kind is named by its extension.
using JetBrains.Annotations;
using JetBrains.Util;

namespace JetBrains.ProjectModel.Impl
{
  public class ProjectFileImpl : IProjectFile
  {
    public ProjectFileImpl([NotNull] FileSystemPath location)
    {
      Location = location;
      LanguageType = new ProjectFileType(location.ExtensionWithDot);
    }

    public FileSystemPath Location { get; }

    public string Name => Location.Name;

    public ProjectFileType LanguageType { get; }

    public override string ToString() => "File " + Location;
  }
}
