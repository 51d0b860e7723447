/*
 * Supplies the tree view's children on demand from the assembly explorer model. A null node stands
 * for the root, explorer nodes give their own children, and any other data gives none. Files can
 * also be added by path to the persistent model under the root.
 */
using System.Collections;
using System.Linq;
using JetBrains.ProjectModel;
using JetBrains.TreeModels;
using System.Collections.Generic;
using JetBrains.Util;
using JetBrains.DotPeek.ExplorerNodesModel.Nodes;
using JetBrains.DotPeek.ExplorerNodesModel.Persistence;

namespace JetBrains.DotPeek.AssemblyExplorer.Content
{
  public class AssemblyExplorerTreeModel : TreeDemandModel
  {
    private readonly ISolution mySolution;
    private readonly IAssemblyExplorerModel myModel;

    public AssemblyExplorerTreeModel(ISolution solution, IAssemblyExplorerModel model)
    {
      mySolution = solution;
      myModel = model;
    }

    protected override bool HasChildren(TreeModelNode modelNode)
    {
      var node = modelNode.DataValue as IExplorerNode;
      // Any data that is not an explorer node counts as having children.
      return node == null || node.HasChildren();
    }

    protected override IEnumerable GetChildren(TreeModelNode modelNode)
    {
      if (modelNode == null)
        return myModel.Root.GetChildren();

      var node = modelNode.DataValue as IExplorerNode;
      return node == null ? Enumerable.Empty<object>() : node.GetChildren();
    }

    /// <summary>
    /// Returns one node per path, in the same order, each made by AddFileToPersistentModel under
    /// the model root; an empty array gives an empty result.
    /// </summary>
    public IExplorerNode[] GetOrAddNodesByPath(FileSystemPath[] paths)
    {
      var result = new List<IExplorerNode>();
      foreach (var fileSystemPath in paths)
      {
        result.Add((IExplorerNode)mySolution.GetComponent<PersistentModelManager>()
          .AddFileToPersistentModel(fileSystemPath, myModel.Root));
      }
      return result.ToArray();
    }

    public bool HasAnyCachedChildren(TreeModelNode node)
    {
      // Only a TreeDemandNode tracks cached children; any other node, including null, gives false.
      var treeDemandModel = node as TreeDemandNode;
      if (treeDemandModel == null) return false;
      return treeDemandModel.HasAnyCachedChildren;
    }
  }
}
