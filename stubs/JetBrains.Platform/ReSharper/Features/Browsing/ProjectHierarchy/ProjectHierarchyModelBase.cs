// Stand-in for the platform's tree of a project hierarchy: one root, the element browsed; a value met again below itself gets no children when recursion is prevented.
using System.Collections.Generic;
using JetBrains.Annotations;
using JetBrains.ProjectModel;
using JetBrains.TreeModels;

namespace JetBrains.ReSharper.Features.Browsing.ProjectHierarchy
{
  public abstract class ProjectHierarchyModelBase : TreeDemandModel
  {
    protected ProjectHierarchyModelBase([NotNull] ProjectModelElementEnvoy projectModelElementEnvoy)
    {
      ProjectModelElementEnvoy = projectModelElementEnvoy;
    }

    [NotNull] public ProjectModelElementEnvoy ProjectModelElementEnvoy { get; }

    public RecursionPreventionStyle RecursionPrevention { get; set; }

    /// <summary>The order of the children of a node, as the browser shows them.</summary>
    [CanBeNull] public IComparer<TreeModelNode> Comparer { get; set; }

    protected override bool HasChildren(TreeModelNode modelNode)
    {
      if (RecursionPrevention != RecursionPreventionStyle.Unique)
        return true;
      for (var ancestor = modelNode.Parent; ancestor != null; ancestor = ancestor.Parent)
        if (Equals(ancestor.DataValue, modelNode.DataValue))
          return false;
      return true;
    }
  }
}
