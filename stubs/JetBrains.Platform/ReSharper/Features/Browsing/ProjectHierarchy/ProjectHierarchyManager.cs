// Stand-in for the platform's maker of project hierarchy trees, one per view style.
using JetBrains.Annotations;
using JetBrains.ProjectModel;
using JetBrains.TreeModels;

namespace JetBrains.ReSharper.Features.Browsing.ProjectHierarchy
{
  public abstract class ProjectHierarchyManager
  {
    public virtual bool IsViewStyleAvailable(ProjectHierarchyViewStyle style, [NotNull] IProjectModelElement projectModelElement) => true;

    public virtual ProjectHierarchyViewStyle GetDefaultStyle(ProjectHierarchyViewStyle viewStyle, [CanBeNull] IModule module) => viewStyle;

    /// <summary>The tree of the element in the style; null for no style.</summary>
    [CanBeNull]
    public TreeModel CreateModel(ProjectHierarchyViewStyle style, [NotNull] ProjectModelElementEnvoy projectModelElementEnvoy)
    {
      switch (style)
      {
        case ProjectHierarchyViewStyle.Usages: return MakeUsagesModel(projectModelElementEnvoy);
        case ProjectHierarchyViewStyle.References: return MakeReferencesModel(projectModelElementEnvoy);
        default: return null;
      }
    }

    protected abstract TreeModel MakeUsagesModel([NotNull] ProjectModelElementEnvoy projectModelElementEnvoy);

    protected abstract TreeModel MakeReferencesModel([NotNull] ProjectModelElementEnvoy projectModelElementEnvoy);
  }
}
