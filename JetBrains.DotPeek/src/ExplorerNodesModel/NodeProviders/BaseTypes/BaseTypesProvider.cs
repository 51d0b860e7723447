/*
 * Expands a BaseTypesNode by asking the shared base class for the elements of its parent's envoy
 * and wrapping each in a new DeclaredElementNode whose parent is the group node. Because those
 * children are DeclaredElementNodes, BaseTypesNodeProvider can give each of them a group of its
 * own in turn.
 */
using System.Collections.Generic;
using System.Linq;
using JetBrains.Application.Settings;
using JetBrains.DataFlow;
using JetBrains.DotPeek.ComponentModel;
using JetBrains.DotPeek.ExplorerNodesModel.Nodes;
using JetBrains.ProjectModel;
using JetBrains.ReSharper.Psi;
using JetBrains.Util;

namespace JetBrains.DotPeek.ExplorerNodesModel.NodeProviders.BaseTypes
{
  [DotPeekApplicableProvider]
  public class BaseTypesProvider : BaseTypesProviderBase
  {
    public BaseTypesProvider(Lifetime lifetime, ISolution solution, ISettingsStore settingsStore)
      : base(lifetime, solution, settingsStore)
    {
    }

    public override bool IsApplicable(IExplorerNode explorerNode)
    {
      return explorerNode is BaseTypesNode;
    }

    public override bool HasChildren(IExplorerNode explorerNode)
    {
      var baseTypesNode = explorerNode as BaseTypesNode;
      if (baseTypesNode == null)
        return false;

      // Checks the parent element's envoy, the same one BaseTypesNodeProvider used when it created
      // this group.
      return HasChildren(baseTypesNode.Parent.Envoy);
    }

    public override ICollection<IExplorerNode> GetChildren(IExplorerNode explorerNode)
    {
      var baseTypesNode = explorerNode as BaseTypesNode;
      if (baseTypesNode == null)
        return EmptyList<IExplorerNode>.InstanceList;

      var children = GetChildren(baseTypesNode.Parent.Envoy);

      // Each element gets a fresh envoy, and ToList builds the node list anew on every call.
      return children
        .Select(x => (IExplorerNode) new DeclaredElementNode(new DeclaredElementEnvoy<IDeclaredElement>(x), explorerNode.Model, explorerNode))
        .ToList();
    }
  }
}
