// Stand-in for the platform's presentation (text, icon) of project model elements.
using JetBrains.Application;

namespace JetBrains.ProjectModel
{
  [ShellComponent]
  public class ProjectModelElementPresentationService
  {
  }
}
