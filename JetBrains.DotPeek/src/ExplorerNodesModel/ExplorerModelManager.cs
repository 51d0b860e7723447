/*
 * Gathers per-node behaviour for the assembly explorer tree from applicable providers: child
 * nodes, load actions, presentation and a has-children test. Each public method asks the provider
 * container for the IExplorerNodesProvider or IExplorerNodePresenter instances whose IsApplicable
 * accepts the node, then passes them through FilterOverriddenComponents before using them. Load
 * actions are gathered by walking the tree from the model root, descending only below nodes whose
 * providers reported work.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Application.Progress;
using JetBrains.CommonControls;
using JetBrains.DotPeek.AssemblyExplorer.Content;
using JetBrains.DotPeek.ComponentModel.JetBrains.ReSharper.Feature.Services;
using JetBrains.DotPeek.ExplorerNodesModel.Locators;
using JetBrains.DotPeek.ExplorerNodesModel.NodeProviders;
using JetBrains.DotPeek.ExplorerNodesModel.Nodes;
using JetBrains.ProjectModel;
using JetBrains.ReSharper.Feature.Services.Components;
using JetBrains.TreeModels;
using JetBrains.UI.TreeView;
using JetBrains.Util;

namespace JetBrains.DotPeek.ExplorerNodesModel
{
  [SolutionComponent]
  public partial class ExplorerModelManager
  {
    private readonly DotPeekApplicableProvidersContainer myApplicableProviders;

    public ExplorerModelManager(DotPeekApplicableProvidersContainer applicableProviders)
    {
      myApplicableProviders = applicableProviders;
    }

    /// <summary>
    /// Resolves the manager registered as a component of the given solution.
    /// </summary>
    public static ExplorerModelManager GetInstance(ISolution solution)
    {
      return solution.GetComponent<ExplorerModelManager>();
    }

    /// <summary>
    /// Concatenates the children from every applicable provider in order; a provider returning null
    /// contributes nothing instead of failing.
    /// </summary>
    public ICollection<IExplorerNode> GetChilden(IExplorerNode explorerNode)
    {
      var explorerNodesProviders = myApplicableProviders.
        GetProviders<IExplorerNodesProvider>(provider => provider.IsApplicable(explorerNode)).
        ToList().FilterOverriddenComponents();

      return explorerNodesProviders.SelectMany(provider => provider.GetChildren(explorerNode) ?? EmptyList<IExplorerNode>.InstanceList).ToList();
    }

    public bool CollectLoadActions(IExplorerNode node, List<Action<IProgressIndicator>> actions)
    {
      var explorerNodesProviders = myApplicableProviders.
        GetProviders<IExplorerNodesProvider>(provider => provider.IsApplicable(node)).
        ToList().FilterOverriddenComponents();

      var result = false;
      // Every provider is called even after one returns true, so each can append its actions; the
      // result is true if at least one did.
      foreach (var provider in explorerNodesProviders)
        if (provider.CollectLoadActions(node, actions))
          result = true;
      return result;
    }

    private void CollectLoadActionsRec(IExplorerNode node, List<Action<IProgressIndicator>> actions)
    {
      // Children are visited only when this node's providers reported load actions, so subtrees
      // below a node that needed nothing are not walked.
      if (CollectLoadActions(node, actions))
      {
        foreach (var childrenNode in node.GetChildren())
          CollectLoadActionsRec(childrenNode, actions);
      }
    }

    public List<Action<IProgressIndicator>> CollectLoadActions(IAssemblyExplorerModel model)
    {
      var actions = new List<Action<IProgressIndicator>>();
      // The root itself is not asked for actions; collection starts at its direct children.
      foreach (var childrenNode in model.Root.GetChildren())
        CollectLoadActionsRec(childrenNode, actions);
      return actions;
    }

    public void PresentExplorerNode(IExplorerNode node, IPresentableItem item, TreeModelNode structureElement, PresentationState state)
    {
      var explorerNodePresenters =
        myApplicableProviders.GetProviders<IExplorerNodePresenter>(presenter => presenter.IsApplicable(node)).ToList().FilterOverriddenComponents();
      // Only the first applicable presenter is used; with none the item is left unchanged.
      var presenter = explorerNodePresenters.FirstOrDefault();

      if (presenter != null) 
        presenter.Present(node, item, structureElement, state);
    }

    public bool HasChildren(IExplorerNode explorerNode)
    {
      var explorerNodesProviders = myApplicableProviders.
        GetProviders<IExplorerNodesProvider>(
          presenter => presenter.IsApplicable(explorerNode)).
        ToList().
        FilterOverriddenComponents().
        ToList();

      // The cheap HasChildrenFast check runs for all providers before any full HasChildren call,
      // so the slower check is reached only when no fast check answers true.
      if (explorerNodesProviders.Any(provider => provider.HasChildrenFast(explorerNode)))
        return true;

      if (explorerNodesProviders.Any(provider => provider.HasChildren(explorerNode)))
        return true;

      return false;
    }
  }
}
