/*
 * Carries a usage search whose results drop occurrences flagged as compiler-generated unless the
 * setting allows them. The request stores the flag and hands it to its own results consumer, which
 * checks each occurrence as it is built.
 */
using System.Collections.Generic;
using JetBrains.Annotations;
using JetBrains.ProjectModel;
using JetBrains.ReSharper.Feature.Services.ExternalSource;
using JetBrains.ReSharper.Feature.Services.Navigation;
using JetBrains.ReSharper.Feature.Services.Navigation.Requests;
using JetBrains.ReSharper.Feature.Services.Occurrences;
using JetBrains.ReSharper.Psi;
using JetBrains.ReSharper.Psi.Search;

namespace JetBrains.DotPeek.ContextSearches
{
  public class DotPeekSearchDeclaredElementUsagesRequest : SearchDeclaredElementUsagesRequest
  {
    private readonly bool myShowCompilerGenerated;

    public DotPeekSearchDeclaredElementUsagesRequest([NotNull] ICollection<DeclaredElementInstance> elements,
      [NotNull] ICollection<DeclaredElementInstance> initialTargets, SearchPattern searchPattern,
      [NotNull] ISearchDomain searchDomain, bool showCompilerGenerated)
      : base(elements, initialTargets, searchPattern, searchDomain)
    {
      myShowCompilerGenerated = showCompilerGenerated;
    }

    protected override ISearchResultsConsumer CreateSearchResultsConsumer(
      ICollection<DeclaredElementInstance> searchElements,
      NavigationContext navigationContext)
    {
      // Solution comes from the base request. The consumer gets the flag that was fixed when the
      // request was created.
      return new DotPeekConsumer(searchElements, Solution, myShowCompilerGenerated, navigationContext);
    }

    private class DotPeekConsumer : SearchDeclaredElementUsagesResultsConsumer
    {
      private readonly bool myShowCompilerGenerated;

      public DotPeekConsumer(ICollection<DeclaredElementInstance> elements, ISolution solution,
        bool showCompilerGenerated, NavigationContext navigationContext)
        : base(elements, solution, navigationContext)
      {
        myShowCompilerGenerated = showCompilerGenerated;
      }

      public override IOccurrence Build(FindResult result)
      {
        var occurrence = base.Build(result);

        // Filtering happens one result at a time, after the base has built the occurrence. When
        // hiding is on and CompilerGeneratedCodeUtil.IsBadCompilerGenerated flags the occurrence,
        // null is returned in its place.
        if (!myShowCompilerGenerated && CompilerGeneratedCodeUtil.IsBadCompilerGenerated(occurrence))
          return null;
        return occurrence;
      }
    }
  }
}
