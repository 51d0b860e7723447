/*
 * Inheritors search request that runs the base search and, unless compiler-generated code is to be
 * shown, returns the result of FilterBadCompilerGenerated in place of the base occurrences.
 */
namespace JetBrains.DotPeek.ContextSearches
{
  using System.Collections.Generic;
  using JetBrains.Application.Progress;
  using JetBrains.ReSharper.Feature.Services.ExternalSource;
  using JetBrains.ReSharper.Feature.Services.Navigation.Requests;
  using JetBrains.ReSharper.Feature.Services.Occurrences;
  using JetBrains.ReSharper.Psi;
  using JetBrains.ReSharper.Psi.Search;

  public class DotPeekSearchInheritorsRequest : SearchInheritorsRequest
  {
    private readonly bool myShowCompilerGenerated;

    public DotPeekSearchInheritorsRequest(DeclaredElementInstance declaredElementInstance,
      ISearchDomain searchDomain, bool showCompilerGenerated)
      : base(declaredElementInstance, searchDomain)
    {
      myShowCompilerGenerated = showCompilerGenerated;
    }

    public override ICollection<IOccurrence> Search(IProgressIndicator progressIndicator)
    {
      var occurrences = base.Search(progressIndicator);
      // With the flag on, the base collection is returned as is, with no filtering.
      if (!myShowCompilerGenerated)
        return CompilerGeneratedCodeUtil.FilterBadCompilerGenerated(occurrences);
      return occurrences;
    }
  }
}
