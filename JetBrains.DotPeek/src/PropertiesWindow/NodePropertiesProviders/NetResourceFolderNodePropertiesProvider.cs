/*
 * Supplies properties-window data for .NET resource folder nodes. The type test in IsApplicable
 * matches the cast in GetProperties. The grid data records the folder's name alongside the
 * resource and assembly data from ResourceGridData, which finds the owning resource by walking up
 * the node's parents.
 */
using System.ComponentModel;
using JetBrains.Annotations;
using JetBrains.ProjectModel.Model2.Assemblies.Interfaces;
using JetBrains.ReSharper.Psi;
using JetBrains.ReSharper.ExternalSources.AssemblyExplorer.ExplorerNodesModel.Core;
using JetBrains.ReSharper.ExternalSources.AssemblyExplorer.ExplorerNodesModel.Nodes;

namespace JetBrains.DotPeek.PropertiesWindow.NodePropertiesProviders
{
  [SolutionFeaturePart]
  public class NetResourceFolderNodePropertiesProvider : ResourceSubtreeNodePropertiesProvider
  {
    public override bool IsApplicable(IExplorerNode explorerNode)
    {
      return explorerNode is NetResourceFolderNode;
    }

    public override object GetProperties(IExplorerNode explorerNode)
    {
      var netResourceFolderNode = explorerNode as NetResourceFolderNode;
      return netResourceFolderNode == null ? null : new NetResourceFolderGridData(netResourceFolderNode, explorerNode.TryGetAssemblyFile());
    }

    private class NetResourceFolderGridData : ResourceGridData
    {
      public NetResourceFolderGridData([NotNull] NetResourceFolderNode netResourceFolderNode, [CanBeNull] IAssemblyFile assemblyFile) : base(netResourceFolderNode, assemblyFile)
      {
        // Only the folder's own name is stored here. The owning resource's name comes from the
        // base constructor's walk up the parent chain.
        Folder = netResourceFolderNode.FolderName;
      }

      [Category("Resource"), ReadOnly(true)]
      public string Folder { get; set; }

      public override int GetHashCode()
      {
        return base.GetHashCode() ^ Folder.GetHashCode();
      }
    }
  }
}
