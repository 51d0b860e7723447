/*
 * Usages search request that can drop compiler-generated occurrences from its results.
 * CreateSearchResultsConsumer passes the flag given at construction to a nested consumer. That
 * consumer lets the base build each occurrence, then replaces it with null when the flag is off
 * and the occurrence is flagged as bad compiler-generated code.
 */
namespace JetBrains.DotPeek.ContextSearches
{
  using System.Collections.Generic;
  using JetBrains.Annotations;
  using JetBrains.Application.Progress;
  using JetBrains.ProjectModel;
  using JetBrains.ReSharper.Feature.Services.ExternalSource;
  using JetBrains.ReSharper.Feature.Services.Navigation;
  using JetBrains.ReSharper.Feature.Services.Navigation.Requests;
  using JetBrains.ReSharper.Feature.Services.Occurrences;
  using JetBrains.ReSharper.Psi;
  using JetBrains.ReSharper.Psi.Search;

  public class DotPeekSearchDeclaredElementUsagesRequest : SearchDeclaredElementUsagesRequest
  {
    /// <summary>
    /// Fixed at construction; every consumer this request creates receives the same value.
    /// </summary>
    private readonly bool myShowCompilerGenerated;

    public DotPeekSearchDeclaredElementUsagesRequest([NotNull] ICollection<DeclaredElementInstance> elements,
      [NotNull] ICollection<DeclaredElementInstance> initialTargets, SearchPattern searchPattern,
      [NotNull] ISearchDomain searchDomain, bool showCompilerGenerated)
      : base(elements, initialTargets, searchPattern, searchDomain)
    {
      myShowCompilerGenerated = showCompilerGenerated;
    }

    protected override ISearchResultsConsumer CreateSearchResultsConsumer(
      ICollection<DeclaredElementInstance> searchElements, NavigationContext navigationContext)
    {
      return new DotPeekConsumer(searchElements, Solution, myShowCompilerGenerated, navigationContext);
    }

    /// <summary>
    /// Consumer that keeps the base occurrence building and adds only the compiler-generated check.
    /// </summary>
    private class DotPeekConsumer : SearchDeclaredElementUsagesResultsConsumer
    {
      private readonly bool myShowCompilerGenerated;

      public DotPeekConsumer(ICollection<DeclaredElementInstance> elements, ISolution solution,
        bool showCompilerGenerated,
        NavigationContext navigationContext)
        : base(elements, solution, navigationContext)
      {
        myShowCompilerGenerated = showCompilerGenerated;
      }

      /// <summary>
      /// With the flag on, every built occurrence is returned unchanged; with it off, one that
      /// IsBadCompilerGenerated matches is returned as null instead.
      /// </summary>
      public override IOccurrence Build(FindResult result)
      {
        var occurrence = base.Build(result);
        if (!myShowCompilerGenerated && CompilerGeneratedCodeUtil.IsBadCompilerGenerated(occurrence))
          return null;
        return occurrence;
      }
    }
  }
}
