/*
 * Base for providers of nodes in an assembly's resource subtree. Its grid data adds the name of
 * the resource that a node belongs to. The constructor starts at the given node itself and climbs
 * through Parent links until it meets a ResourceNode. If it reaches a null parent first, the
 * resource name is a dash.
 */
using System.ComponentModel;
using JetBrains.Annotations;
using JetBrains.ProjectModel.Model2.Assemblies.Interfaces;
using JetBrains.ReSharper.Psi;
using JetBrains.DotPeek.ExplorerNodesModel.Nodes;

namespace JetBrains.DotPeek.PropertiesWindow.NodePropertiesProviders
{
  public abstract class ResourceSubtreeNodePropertiesProvider : AssemblySubtreeNodePropertiesProvider
  {
    protected class ResourceGridData : AssemblyGridData
    {
      public ResourceGridData([NotNull] IExplorerNode currentNode, [CanBeNull] IAssemblyFile assemblyFile) : base(assemblyFile)
      {
        IExplorerNode owner = currentNode;
        while (owner != null && !(owner is ResourceNode))
          owner = owner.Parent;

        var resourceNode = owner as ResourceNode;
        ResourceName = resourceNode == null ? "-" : resourceNode.Disposition.ResourceName;
      }

      [Category("Resource"), ReadOnly(true)]
      public string ResourceName { get; set; }

      public override int GetHashCode()
      {
        return base.GetHashCode() ^ ResourceName.GetHashCode();
      }
    }
  }
}
