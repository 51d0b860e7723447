/*
 * Adds a single BaseTypesNode under a declared element node when the shared base class reports at
 * least one element for that node's envoy; BaseTypesProvider then expands that group node.
 */
using System.Collections.Generic;
using System.Linq;
using JetBrains.Application;
using JetBrains.Application.Settings;
using JetBrains.DataFlow;
using JetBrains.DotPeek.ComponentModel;
using JetBrains.DotPeek.ExplorerNodesModel.Nodes;
using JetBrains.ProjectModel;
using JetBrains.ReSharper.Psi;
using JetBrains.ReSharper.Psi.Util;
using JetBrains.Util;

namespace JetBrains.DotPeek.ExplorerNodesModel.NodeProviders.BaseTypes
{
  [DotPeekApplicableProvider]
  public class BaseTypesNodeProvider : BaseTypesProviderBase
  {
    public BaseTypesNodeProvider(Lifetime lifetime, ISolution solution, ISettingsStore settingsStore)
      : base(lifetime, solution, settingsStore)
    {
    }

    public override bool IsApplicable(IExplorerNode explorerNode)
    {
      return explorerNode is DeclaredElementNode;
    }

    public override bool HasChildren(IExplorerNode explorerNode)
    {
      var declaredElementNode = explorerNode as DeclaredElementNode;
      if (declaredElementNode == null)
        return false;

      // Delegates to the base class overload that takes the envoy, so a node that is not a
      // DeclaredElementNode reports no children.
      return HasChildren(declaredElementNode.Envoy);
    }

    public override ICollection<IExplorerNode> GetChildren(IExplorerNode explorerNode)
    {
      var declaredElementNode = explorerNode as DeclaredElementNode;
      if (declaredElementNode == null)
        return EmptyList<IExplorerNode>.InstanceList;

      // The group node is created only when it would have content; if the base class yields no
      // elements, an empty list comes back instead of an empty group.
      if (!GetChildren(declaredElementNode.Envoy).Any())
        return EmptyList<IExplorerNode>.InstanceList;

      return new[]
               {
                 new BaseTypesNode(declaredElementNode.Envoy, explorerNode.Model, declaredElementNode)
               };
    }
  }
}
