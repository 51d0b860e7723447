// Stand-in for the platform's extensions of project files by kind of project; the stand-in's solutions hold no projects.
using JetBrains.Application;

namespace JetBrains.ProjectModel.Standalone
{
  [ShellComponent]
  public class ProjectFileExtensions : IProjectFileExtensions
  {
  }
}
