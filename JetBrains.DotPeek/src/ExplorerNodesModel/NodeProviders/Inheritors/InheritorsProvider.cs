/*
 * Fills an InheritorsNode with one DeclaredElementNode per inheritor found for the parent's type
 * element, using the PSI services' AsyncFinder with a fresh results consumer. Occurrences whose
 * display element is no longer valid are skipped. A parent that is no longer a valid type element
 * yields no children.
 */
using System.Collections.Generic;
using JetBrains.Application.Progress;
using JetBrains.DotPeek.ComponentModel;
using JetBrains.DotPeek.ExplorerNodesModel.Nodes;
using JetBrains.ReSharper.Psi;
using JetBrains.ReSharper.Feature.Services.Occurences;
using JetBrains.ReSharper.Feature.Services.Search;
using JetBrains.ReSharper.Psi.Search;
using JetBrains.ReSharper.Psi.Util;
using JetBrains.Util;

namespace JetBrains.DotPeek.ExplorerNodesModel.NodeProviders.Inheritors
{
  [DotPeekApplicableProvider]
  public class InheritorsProvider : ExplorerNodesProviderBase
  {
    public override bool IsApplicable(IExplorerNode explorerNode)
    {
      return explorerNode is InheritorsNode;
    }

    public override bool HasChildren(IExplorerNode explorerNode)
    {
      // Always true, so the group shows as expandable without a search; InheritorsNodeProvider has
      // already checked that inheritors exist.
      return true;
    }

    public override ICollection<IExplorerNode> GetChildren(IExplorerNode explorerNode)
    {
      var inheritorsNode = explorerNode as InheritorsNode;
      if (inheritorsNode == null)
        return EmptyList<IExplorerNode>.InstanceList;

      var typeElement = inheritorsNode.Parent.Envoy.GetValidDeclaredElement() as ITypeElement;
      if (typeElement == null)
        return EmptyList<IExplorerNode>.InstanceList;

      var result = new List<IExplorerNode>();
      var consumer = new SearchResultsConsumer();

      var finder = typeElement.GetPsiServices().AsyncFinder;
      finder.FindInheritors(typeElement, typeElement.GetSearchDomain(), consumer, NullProgressIndicator.Instance);

      // The foreach casts each occurrence to DeclaredElementOccurence, so any other occurrence
      // type would throw InvalidCastException.
      foreach (DeclaredElementOccurence occurence in consumer.GetOccurences())
      {
        var element = occurence.DisplayElement.GetValidDeclaredElement();
        if (element == null)
          continue;

        result.Add(new DeclaredElementNode(new DeclaredElementEnvoy<IDeclaredElement>(element), explorerNode.Model, explorerNode));
      }

      return result;
    }
  }
}
