/*
 * Properties-window data provider that requests the selected tree-model nodes.
 * ConvertToFilePathNode returns the node's data as an IFileSystemPathNode, or null, and
 * IsNotSavingable is true for any node that is not an IAssemblyFileNode.
 */
using JetBrains.Application.DataContext;
using JetBrains.DotPeek.ExplorerNodesModel.Nodes;
using JetBrains.IDE.TreeBrowser;
using JetBrains.ProjectModel;
using JetBrains.TreeModels;

namespace JetBrains.DotPeek.PropertiesWindow
{
  [SolutionComponent]
  public class FilePathNodesDataProvider : IPropertiesWindowDataProvider
  {
    public IDataConstant[] SelectionContextDataConstants { get { return ourConstants; } }
    private static readonly IDataConstant[] ourConstants = { TreeModelBrowser.TREE_MODEL_NODES };

    static IFileSystemPathNode ConvertToFilePathNode(TreeModelNode node)
    {
      return node.DataValue as IFileSystemPathNode;
    }

    static bool IsNotSavingable(IFileSystemPathNode node)
    {
      return !(node is IAssemblyFileNode);
    }
}
}
