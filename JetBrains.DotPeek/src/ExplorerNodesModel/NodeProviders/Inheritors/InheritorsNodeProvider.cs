/*
 * Decides whether a type node gets an Inheritors group. It applies to declared element nodes whose
 * element is still valid, is a type element and is not the object class. GetChildren runs a full
 * synchronous inheritor search over the type's search domain and returns a single InheritorsNode
 * only when at least one occurrence is found. InheritorsProvider searches again later to fill that
 * group.
 */
using System.Collections.Generic;
using System.Linq;
using JetBrains.Application.Progress;
using JetBrains.DotPeek.ComponentModel;
using JetBrains.DotPeek.ExplorerNodesModel.Nodes;
using JetBrains.ReSharper.Feature.Services.Search;
using JetBrains.ReSharper.Psi;
using JetBrains.ReSharper.Psi.Search;
using JetBrains.ReSharper.Psi.Util;
using JetBrains.Util;

namespace JetBrains.DotPeek.ExplorerNodesModel.NodeProviders.Inheritors
{
  [DotPeekApplicableProvider]
  public class InheritorsNodeProvider : ExplorerNodesProviderBase
  {
    public override bool IsApplicable(IExplorerNode explorerNode)
    {
      var declaredElementNode = explorerNode as DeclaredElementNode;
      if (declaredElementNode == null)
        return false;

      var typeElement = declaredElementNode.Envoy.GetValidDeclaredElement() as ITypeElement;
      if (typeElement == null)
        return false;

      if (typeElement.IsObjectClass())
        return false;

      return true;
    }

    public override ICollection<IExplorerNode> GetChildren(IExplorerNode explorerNode)
    {
      var declaredElementNode = explorerNode as DeclaredElementNode;
      if (declaredElementNode == null)
        return EmptyList<IExplorerNode>.InstanceList;

      var typeElement = declaredElementNode.Envoy.GetValidDeclaredElement() as ITypeElement;
      if (typeElement == null)
        return EmptyList<IExplorerNode>.InstanceList;

      var consumer = new SearchResultsConsumer();

      var finder = typeElement.GetPsiServices().Finder;
      var element = typeElement;
      // With NullProgressIndicator the search has no indicator to report to or to cancel through,
      // so the whole search finishes before this method can return the group.
      finder.FindInheritors(element, element.GetSearchDomain(), consumer, NullProgressIndicator.Instance);

      if (!consumer.GetOccurences().Any())
        return EmptyList<IExplorerNode>.InstanceList;

      return new[]
               {
                 new InheritorsNode(declaredElementNode.Envoy, explorerNode.Model, declaredElementNode)
               };
    }
  }
}
