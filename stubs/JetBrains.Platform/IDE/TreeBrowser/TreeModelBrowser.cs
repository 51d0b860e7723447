// Stand-in for the platform's tree browser: the data constant of the tree nodes selected in it.
using System.Collections.Generic;
using JetBrains.Application.DataContext;
using JetBrains.TreeModels;

namespace JetBrains.IDE.TreeBrowser
{
  public static class TreeModelBrowser
  {
    public static readonly DataConstant<ICollection<TreeModelNode>> TREE_MODEL_NODES = new DataConstant<ICollection<TreeModelNode>>("TREE_MODEL_NODES");
  }
}
