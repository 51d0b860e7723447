/*
 * Fills a references folder with one node per assembly reference. It finds the assembly again in
 * the assembly collection by the path of the folder's parent file node, then wraps each reference
 * in an AssemblyReferenceNode whose parent is the folder.
 */
using System.Collections.Generic;
using System.Linq;
using JetBrains.DotPeek.ComponentModel;
using JetBrains.DotPeek.ExplorerNodesModel.Nodes;
using JetBrains.ProjectModel.Model2.Assemblies.Interfaces;
using JetBrains.ProjectModel.Model2.Assemblies.Impl;
using JetBrains.Util;

namespace JetBrains.DotPeek.ExplorerNodesModel.NodeProviders
{
  [DotPeekApplicableProvider]
  public class ReferencedAssemblyProvider : ExplorerNodesProviderBase
  {
    private readonly AssemblyCollection myAssemblyCollection;

    public ReferencedAssemblyProvider(AssemblyCollection assemblyCollection)
    {
      myAssemblyCollection = assemblyCollection;
    }

    public override bool IsApplicable(IExplorerNode explorerNode)
    {
      return explorerNode is AssemblyReferencesFolderNode;
    }

    /// <summary>
    /// Always true. The folder is only created when the assembly has references, as checked in
    /// ReferencedAssembliesFolderProvider.
    /// </summary>
    public override bool HasChildren(IExplorerNode explorerNode)
    {
      return true;
    }

    public override ICollection<IExplorerNode> GetChildren(IExplorerNode explorerNode)
    {
      var parentNode = explorerNode as AssemblyReferencesFolderNode;
      if (parentNode == null)
        return null;

      // The folder's parent is the assembly file node, and its Path is the key into the
      // collection. If the file is no longer in the collection, the folder shows nothing.
      var assemblyFile = myAssemblyCollection.GetFileByLocation(parentNode.Parent.Path);
      if (assemblyFile == null)
        return EmptyList<IExplorerNode>.InstanceList;

      var assembly = assemblyFile.Assembly;
      if (assembly == null)
        return EmptyList<IExplorerNode>.InstanceList;

      var references = assembly.GetReferences();
      // Each reference node takes the folder as its parent, so the same reference under two
      // folders gives two unequal nodes.
      return references.Select(reference => (IExplorerNode) new AssemblyReferenceNode(reference, explorerNode.Model, explorerNode)).ToList();
    }
  }
}
