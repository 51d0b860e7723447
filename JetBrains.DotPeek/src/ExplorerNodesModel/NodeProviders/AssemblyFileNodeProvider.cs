/*
 * Turns an assembly file node into a deferred load step. When the file's path is not yet in the
 * assembly collection, CollectLoadActions queues an action that adds the assembly to the workspace
 * under the node's persistent node, reporting one unit of progress. This provider gives the node
 * no children of its own.
 */
using System;
using System.Collections.Generic;
using JetBrains.Application.Progress;
using JetBrains.DotPeek.AssemblyExplorer;
using JetBrains.DotPeek.ComponentModel;
using JetBrains.DotPeek.ExplorerNodesModel.Nodes;
using JetBrains.ProjectModel.Model2.Assemblies.Impl;
using JetBrains.Util;

namespace JetBrains.DotPeek.ExplorerNodesModel.NodeProviders
{
  [DotPeekApplicableProvider]
  public class AssemblyFileNodeProvider : ExplorerNodesProviderBase
  {
    readonly AssemblyCollection myAssemblyCollection;
    readonly WorkspaceManager myWorkspaceManager;

    public AssemblyFileNodeProvider(AssemblyCollection assemblyCollection, WorkspaceManager workspaceManager)
    {
      myAssemblyCollection = assemblyCollection;
      myWorkspaceManager = workspaceManager;
    }

    public override bool IsApplicable(IExplorerNode explorerNode)
    {
      return explorerNode is IAssemblyFileNode;
    }

    public override bool CollectLoadActions(IExplorerNode explorerNode, List<Action<IProgressIndicator>> actions)
    {
      var assemblyFileNode = (IAssemblyFileNode) explorerNode;
      // The lookup runs when actions are collected, not when the queued action runs later.
      var file = myAssemblyCollection.GetFileByLocation(assemblyFileNode.Path);
      if (file != null)
        return false;

      // The lambda captures the node and its path; the progress scope is named after the file name
      // and sized to one step.
      actions.Add(indicator =>
                    {
                      using (indicator.Total(assemblyFileNode.Path.Name, 1))
                      {
                        myWorkspaceManager.AddAssemblyToWorkspace(
                          explorerNode.GetPersistentNode(),
                          assemblyFileNode.Path);
                      }
                    });
      return false;
    }

    public override ICollection<IExplorerNode> GetChildren(IExplorerNode explorerNode)
    {
      return EmptyList<IExplorerNode>.InstanceList;
    }
  }
}
