// Stand-in for the platform's presentation (text, icon) of project model elements.
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.UI.Icons;
using JetBrains.UI.Icons.CompiledIcons;

namespace JetBrains.ProjectModel
{
  [ShellComponent]
  public class ProjectModelElementPresentationService
  {
    /// <summary>The icon of the element's kind; the images are blank here.</summary>
    [NotNull] public IconId GetIcon([NotNull] IProjectModelElement element) => new CompiledIconId("ProjectModelThemedIcons", 0, element.GetType().Name);
  }
}
