// Stand-in for the platform's usages search of declared elements: the members of the search domain whose signatures or
// bodies use them, through the finder of the code model, each made an occurrence by the request's consumer.
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using JetBrains.Application.Progress;
using JetBrains.ProjectModel;
using JetBrains.ReSharper.Feature.Services.Occurrences;
using JetBrains.ReSharper.Psi;
using JetBrains.ReSharper.Psi.Search;

namespace JetBrains.ReSharper.Feature.Services.Navigation.Requests
{
  public abstract class SearchDeclaredElementUsagesRequest : SearchRequest
  {
    private readonly ICollection<DeclaredElementInstance> myElements;
    private readonly ISearchDomain mySearchDomain;

    protected SearchDeclaredElementUsagesRequest([NotNull] ICollection<DeclaredElementInstance> elements, [NotNull] ICollection<DeclaredElementInstance> initialTargets,
      SearchPattern searchPattern, [NotNull] ISearchDomain searchDomain)
    {
      myElements = elements;
      mySearchDomain = searchDomain;
    }

    public override ISolution Solution => myElements.First().Element.GetSolution();

    [NotNull] protected abstract ISearchResultsConsumer CreateSearchResultsConsumer([NotNull] ICollection<DeclaredElementInstance> searchElements, [CanBeNull] NavigationContext navigationContext);

    public override ICollection<IOccurrence> Search(IProgressIndicator progressIndicator)
    {
      var found = new FoundElements();
      foreach (var instance in myElements)
        instance.Element.GetPsiServices().Finder.FindReferences(instance.Element, mySearchDomain, found, progressIndicator);
      var consumer = CreateSearchResultsConsumer(myElements, null);
      return found.Elements.Distinct().Select(element => consumer.Build(new FindResult(element))).Where(occurrence => occurrence != null).ToList();
    }
  }
}
