/*
 * Solution component that supplies the project hierarchy tree models. It reports every view style
 * as available and gives None as the default. It builds usages and references models, both with
 * Unique recursion prevention and a comparer over node data. The usages model also receives the
 * injected assembly collection that it scans for referencing assemblies.
 */
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.Model2.Assemblies.Interfaces;
using JetBrains.ReSharper.Feature.Services.Util.Comparers;
using JetBrains.ReSharper.Features.Browsing.ProjectHierarchy;
using JetBrains.TreeModels;
using JetBrains.Util;

namespace JetBrains.DotPeek.Hierarchies.ProjectHierarchy
{
  [SolutionComponent]
  public class DotPeekProjectHierarchyModelFactory : ProjectHierarchyManager
  {
    readonly IAssemblyCollection myAssemblyCollection;

    public DotPeekProjectHierarchyModelFactory(IAssemblyCollection assemblyCollection)
    {
      myAssemblyCollection = assemblyCollection;
    }

    public override bool IsViewStyleAvailable(ProjectHierarchyViewStyle style, IProjectModelElement projectModelElement)
    {
      return true;
    }

    /// <summary>
    /// The result is None whatever view style or module is passed in.
    /// </summary>
    public override ProjectHierarchyViewStyle GetDefaultStyle(ProjectHierarchyViewStyle viewStyle, IModule module)
    {
      return ProjectHierarchyViewStyle.None;
    }

    protected override TreeModel MakeUsagesModel(ProjectModelElementEnvoy projectModelElementEnvoy)
    {
      // The comparer wraps TreeModelBrowserComparer with a selector, so nodes are ordered by their
      // DataValue rather than by the node objects.
      var treeModel = new AssemblyUsagesModel(projectModelElementEnvoy, myAssemblyCollection)
      {
        RecursionPrevention = RecursionPreventionStyle.Unique,
        Comparer =
          DelegatingComparer<TreeModelNode, object>.Create(source => source.DataValue,
                                                           new TreeModelBrowserComparer())
      };

      return treeModel;
    }

    protected override TreeModel MakeReferencesModel(ProjectModelElementEnvoy projectModelElementEnvoy)
    {
      var treeModel = new AssemblyReferencesModel(projectModelElementEnvoy)
      {
        RecursionPrevention = RecursionPreventionStyle.Unique,
        Comparer =
          DelegatingComparer<TreeModelNode, object>.Create(source => source.DataValue,
                                                           new TreeModelBrowserComparer())
      };

      return treeModel;
    }
  }
}
