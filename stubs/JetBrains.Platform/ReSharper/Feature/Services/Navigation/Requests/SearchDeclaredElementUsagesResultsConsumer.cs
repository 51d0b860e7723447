// Stand-in for the platform's consumer of a usages search: each result as the occurrence of its declared element.
using System.Collections.Generic;
using JetBrains.Annotations;
using JetBrains.ProjectModel;
using JetBrains.ReSharper.Feature.Services.Occurrences;
using JetBrains.ReSharper.Psi;
using JetBrains.ReSharper.Psi.Search;

namespace JetBrains.ReSharper.Feature.Services.Navigation.Requests
{
  public class SearchDeclaredElementUsagesResultsConsumer : ISearchResultsConsumer
  {
    public SearchDeclaredElementUsagesResultsConsumer([NotNull] ICollection<DeclaredElementInstance> elements, [NotNull] ISolution solution, [CanBeNull] NavigationContext navigationContext) { }

    public virtual IOccurrence Build(FindResult result) => new DeclaredElementOccurrence(result.DeclaredElement);
  }
}
