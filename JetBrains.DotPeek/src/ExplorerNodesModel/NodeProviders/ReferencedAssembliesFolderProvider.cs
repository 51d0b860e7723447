/*
 * Adds one references folder node under an assembly file node, but only when the assembly has at
 * least one reference. Otherwise nothing is added.
 */
using System.Collections.Generic;
using JetBrains.DotPeek.ComponentModel;
using JetBrains.DotPeek.ExplorerNodesModel.Nodes;
using JetBrains.Util;

namespace JetBrains.DotPeek.ExplorerNodesModel.NodeProviders
{
  [DotPeekApplicableProvider]
  public class ReferencedAssembliesFolderProvider : ExplorerNodesProviderBase
  {
    public override bool IsApplicable(IExplorerNode explorerNode)
    {
      return explorerNode is IAssemblyFileNode;
    }

    public override ICollection<IExplorerNode> GetChildren(IExplorerNode explorerNode)
    {
      var moduleNode = explorerNode as IAssemblyFileNode;
      if (moduleNode == null)
        return EmptyList<IExplorerNode>.InstanceList;

      var assemblyFile = moduleNode.GetAssemblyFile();
      if (assemblyFile == null)
        return EmptyList<IExplorerNode>.InstanceList;
      
      // An assembly with no references gets no folder at all, so no empty folder appears in the
      // tree.
      if (assemblyFile.Assembly.GetReferences().IsEmpty())
        return EmptyList<IExplorerNode>.InstanceList;

      // Exactly one folder is added per file node. ReferencedAssemblyProvider fills it.
      return new AssemblyReferencesFolderNode[] {new AssemblyReferencesFolderNode(moduleNode.Model, moduleNode)};
    }
  }
}
