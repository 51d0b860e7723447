/*
 * Base class for the metadata tree property providers. A subclass fixes one node type and builds
 * grid data for it, and this class does the type test on incoming explorer nodes. Every grid data
 * object derives from the nested MetadataTreeNodeGridData class, which adds the Assembly Location
 * property.
 */
using System.ComponentModel;
using JetBrains.Annotations;
using JetBrains.ReSharper.ExternalSources.AssemblyExplorer.ExplorerNodesModel.Core;
using JetBrains.ReSharper.ExternalSources.MetadataTree.Nodes;

namespace JetBrains.DotPeek.PropertiesWindow.NodePropertiesProviders.MetadataTree
{
  public abstract class MetadataTreeNodePropertiesProvider<TMetadataTreeNode> : INodePropertiesProvider
    where TMetadataTreeNode : class, IMetadataTreeNode
  {
    protected abstract MetadataTreeNodeGridData CreateGridData([NotNull] TMetadataTreeNode node);
    
    public bool IsApplicable(IExplorerNode explorerNode)
    {
      return explorerNode is TMetadataTreeNode;
    }

    public object GetProperties(IExplorerNode explorerNode)
    {
      // A node of another type gives null instead of throwing, so this can be called without
      // checking IsApplicable first.
      if (!(explorerNode is TMetadataTreeNode node)) return null;
      return CreateGridData(node);
    }
    
    protected class MetadataTreeNodeGridData
    {
      [Category("Assembly")]
      [ReadOnly(true)]
      public string Location { get; set; }
      
      public MetadataTreeNodeGridData(TMetadataTreeNode node)
      {
        // Location uses the parent's file path when the parent is a metadata tree node; otherwise
        // it falls back to the node's own file path.
        IMetadataTreeNode writeableParent = node.Parent as IMetadataTreeNode;
        Location = writeableParent != null ? writeableParent.MetadataContent.FilePath.FullPath : 
          node.MetadataContent.FilePath.FullPath;
      }
    }
  }
}
