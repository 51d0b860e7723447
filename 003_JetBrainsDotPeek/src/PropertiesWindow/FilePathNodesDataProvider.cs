using System.Linq;
using JetBrains.Application.DataContext;
using JetBrains.DotPeek.ExplorerNodesModel.Nodes;
using JetBrains.IDE.TreeBrowser;
using JetBrains.ProjectModel;
using JetBrains.TreeModels;

namespace JetBrains.DotPeek.PropertiesWindow
{
  /// <summary>
  /// Supplies file-path data for the properties panel from the selected tree model nodes.
  /// </summary>
  [SolutionComponent]
  public class FilePathNodesDataProvider : IPropertiesWindowDataProvider
  {
    public IDataConstant[] SelectionContextDataConstants { get { return ourConstants; } }
    private static readonly IDataConstant[] ourConstants = { TreeModelBrowser.TREE_MODEL_NODES };

    /// <summary>
    /// The data of the first selected file path that is not an assembly file; null when there is none.
    /// </summary>
    public object PresentData(IDataContext selectionContext)
    {
      var nodes = selectionContext.GetData(TreeModelBrowser.TREE_MODEL_NODES);
      if (nodes == null)
        return null;

      var pathNode = nodes.Select(ConvertToFilePathNode).FirstOrDefault(node => node != null && IsNotSavingable(node));
      return pathNode == null ? null : new FilePathData(pathNode.Path);
    }

    static IFileSystemPathNode ConvertToFilePathNode(TreeModelNode node)
    {
      // Yields null for nodes whose value is not a file path node.
      return node.DataValue as IFileSystemPathNode;
    }

    /// <summary>
    /// Assembly file nodes are the only ones treated as savable.
    /// </summary>
    static bool IsNotSavingable(IFileSystemPathNode node)
    {
      return !(node is IAssemblyFileNode);
    }
}
}
