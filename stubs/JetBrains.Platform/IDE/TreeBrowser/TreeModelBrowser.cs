// Stand-in for the platform's tree browser: the data constants of the tree nodes selected in it, its descriptor, its tree actions and its stepping through occurrences.
using System.Collections.Generic;
using JetBrains.Application.DataContext;
using JetBrains.TreeModels;

namespace JetBrains.IDE.TreeBrowser
{
  public static class TreeModelBrowser
  {
    public static readonly DataConstant<TreeModelBrowserDescriptorBase> TREE_MODEL_DESCRIPTOR = new DataConstant<TreeModelBrowserDescriptorBase>("TREE_MODEL_DESCRIPTOR");

    public static readonly DataConstant<ITreePanelActions> TREE_ACTIONS = new DataConstant<ITreePanelActions>("TREE_ACTIONS");

    public static readonly DataConstant<INavigateOccurenceProvider> NAVIGATE_OCCURENCE_PROVIDER = new DataConstant<INavigateOccurenceProvider>("NAVIGATE_OCCURENCE_PROVIDER");

    public static readonly DataConstant<IList<TreeModelNode>> TREE_MODEL_NODES = new DataConstant<IList<TreeModelNode>>("TREE_MODEL_NODES");
  }
}
