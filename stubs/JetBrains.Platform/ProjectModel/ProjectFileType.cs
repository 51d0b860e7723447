// Stand-in for the platform's kind of project file (C#, VB, XML …), known by its name.
namespace JetBrains.ProjectModel
{
  public class ProjectFileType
  {
    public ProjectFileType(string name) { Name = name; }

    public string Name { get; }
  }
}
