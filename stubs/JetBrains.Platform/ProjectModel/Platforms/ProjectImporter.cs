// Stand-in for the platform's importer of projects from their files; the stand-in's solutions hold no projects to import.
using JetBrains.Application;

namespace JetBrains.ProjectModel.Platforms
{
  [ShellComponent]
  public class ProjectImporter : IProjectImporter
  {
  }
}
