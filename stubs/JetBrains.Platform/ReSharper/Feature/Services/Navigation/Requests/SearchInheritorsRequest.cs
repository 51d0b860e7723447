// Stand-in for the platform's search of the inheritors of a type, or of the members that override or implement a member, through
// the finder of the code model.
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using JetBrains.Application.Progress;
using JetBrains.ProjectModel;
using JetBrains.ReSharper.Feature.Services.Occurrences;
using JetBrains.ReSharper.Psi;
using JetBrains.ReSharper.Psi.Impl;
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
      var finder = myInstance.Element.GetPsiServices().Finder;
      if (myInstance.Element is ITypeElement type)
        finder.FindInheritors(type, mySearchDomain, found, progressIndicator);
      else if (myInstance.Element is MetadataTypeMember member && member.GetContainingType() is ITypeElement owner)
      {
        // A member: those that override or implement it in the inheritors of its type, and in theirs.
        var inheritors = new FoundElements();
        finder.FindInheritors(owner, mySearchDomain, inheritors, progressIndicator);
        for (var i = 0; i < inheritors.Elements.Count; i++)
        {
          var inheritor = (ITypeElement) inheritors.Elements[i];
          if (member.GetOverrideIn((MetadataTypeElement) inheritor) is ITypeMember derived)
            found.Accept(derived);
          var below = new FoundElements();
          finder.FindInheritors(inheritor, mySearchDomain, below, progressIndicator);
          inheritors.Elements.AddRange(below.Elements.Except(inheritors.Elements));
        }
      }
      return found.Elements.Select(e => (IOccurrence) new DeclaredElementOccurrence(e)).ToList();
    }
  }
}
