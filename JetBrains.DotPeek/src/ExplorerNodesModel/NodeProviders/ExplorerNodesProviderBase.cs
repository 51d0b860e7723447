/*
 * Base for providers that supply child nodes of explorer nodes. Subclasses decide applicability
 * and children. By default HasChildren builds the full child collection, the fast check answers
 * false and no load actions are collected. GetPsiModule walks from a node up through its parents
 * and returns the first PSI module any of them maps to.
 */
using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using JetBrains.Application.Progress;
using JetBrains.DotPeek.ExplorerNodesModel.Nodes;
using JetBrains.ProjectModel;
using JetBrains.ReSharper.Psi;

namespace JetBrains.DotPeek.ExplorerNodesModel.NodeProviders
{
  public abstract class ExplorerNodesProviderBase : IExplorerNodesProvider
  {
    public abstract bool IsApplicable(IExplorerNode explorerNode);
    [CanBeNull]
    public abstract ICollection<IExplorerNode> GetChildren(IExplorerNode explorerNode);
    public virtual bool HasChildren(IExplorerNode explorerNode)
    {
      var children = GetChildren(explorerNode);
      // A null collection counts as no children, matching the CanBeNull contract of GetChildren.
      return children != null && children.Count > 0;
    }

    public virtual bool HasChildrenFast(IExplorerNode explorerNode)
    {
      return false;
    }

    public virtual bool CollectLoadActions(IExplorerNode explorerNode, List<Action<IProgressIndicator>> actions)
    {
      return false;
    }
    protected IPsiModule GetPsiModule(IExplorerNode explorerNode)
    {
      IExplorerNode n = explorerNode;
      var psiModuleManager = explorerNode.Model.Solution.GetComponent<PsiModuleManager>();

      // Example: for a node that maps to no module but whose parent does, the parent's module is
      // returned; passing the root gives null.
      while (n != null)
      {
        var psiModule = AssemblyExplorerUtil.ToPsiModule(n, psiModuleManager);
        if (psiModule != null)
          return psiModule;
        n = n.Parent;
      }
      return null;
    }
  }
}
