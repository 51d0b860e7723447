/*
 * Supplies properties-window data for .NET resource entry nodes. The type test in IsApplicable
 * matches the cast in GetProperties, and the resulting grid data adds the entry's name to the
 * resource and assembly data collected by its base. ResourceGridData walks up from the entry to
 * its enclosing ResourceNode to fill in the resource name.
 */
using System.ComponentModel;
using JetBrains.Annotations;
using JetBrains.ProjectModel.Model2.Assemblies.Interfaces;
using JetBrains.ReSharper.Psi;
using JetBrains.DotPeek.ExplorerNodesModel.Nodes;

namespace JetBrains.DotPeek.PropertiesWindow.NodePropertiesProviders
{
  [SolutionFeaturePart]
  public class NetResourceEntryNodePropertiesProvider : ResourceSubtreeNodePropertiesProvider
  {
    public override bool IsApplicable(IExplorerNode explorerNode)
    {
      return explorerNode is NetResourceEntryNode;
    }

    public override object GetProperties(IExplorerNode explorerNode)
    {
      var netResourceEntryNode = explorerNode as NetResourceEntryNode;
      return netResourceEntryNode == null ? null : new NetResourceEntryGridData(netResourceEntryNode, explorerNode.TryGetAssemblyFile());
    }

    private class NetResourceEntryGridData : ResourceGridData
    {
      public NetResourceEntryGridData([NotNull] NetResourceEntryNode netResourceEntryNode, [CanBeNull] IAssemblyFile assemblyFile) : base(netResourceEntryNode, assemblyFile)
      {
        ResourceEntryName = netResourceEntryNode.EntryName;
      }

      [Category("Resource"), ReadOnly(true)]
      public string ResourceEntryName { get; set; }

      public override int GetHashCode()
      {
        // XOR combines the entry name with the hash from the resource and assembly data.
        return base.GetHashCode() ^ ResourceEntryName.GetHashCode();
      }
    }
  }
}
