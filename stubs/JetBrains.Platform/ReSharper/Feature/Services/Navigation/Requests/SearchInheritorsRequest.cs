// Stand-in for the platform's search of the inheritors of a type, through the finder of the code model.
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
  public class SearchInheritorsRequest : SearchRequest
  {
    private readonly DeclaredElementInstance myInstance;
    private readonly ISearchDomain mySearchDomain;

    public SearchInheritorsRequest([NotNull] DeclaredElementInstance declaredElementInstance, [NotNull] ISearchDomain searchDomain)
    {
      myInstance = declaredElementInstance;
      mySearchDomain = searchDomain;
    }

    public override ISolution Solution => myInstance.Element.GetSolution();

    public override ICollection<IOccurrence> Search(IProgressIndicator progressIndicator)
    {
      var found = new FoundElements();
      if (myInstance.Element is ITypeElement type)
        myInstance.Element.GetPsiServices().Finder.FindInheritors(type, mySearchDomain, found, progressIndicator);
      return found.Elements.Select(e => (IOccurrence) new DeclaredElementOccurrence(e)).ToList();
    }
  }
}
