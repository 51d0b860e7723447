/*
 * Runs the inheritor search as usual. When compiler-generated code is hidden, it then passes the
 * whole result collection through CompilerGeneratedCodeUtil.FilterBadCompilerGenerated before
 * returning it.
 */
using System.Collections.Generic;
using JetBrains.Application.Progress;
using JetBrains.ReSharper.Feature.Services.ExternalSource;
using JetBrains.ReSharper.Feature.Services.Navigation.Requests;
using JetBrains.ReSharper.Feature.Services.Occurrences;
using JetBrains.ReSharper.Psi;
using JetBrains.ReSharper.Psi.Search;

namespace JetBrains.DotPeek.ContextSearches
{
  public class DotPeekSearchInheritorsRequest : SearchInheritorsRequest
  {
    private readonly bool myShowCompilerGenerated;

    public DotPeekSearchInheritorsRequest(DeclaredElementInstance declaredElementInstance, ISearchDomain searchDomain,
      bool showCompilerGenerated) : base(declaredElementInstance, searchDomain)
    {
      myShowCompilerGenerated = showCompilerGenerated;
    }

    public override ICollection<IOccurrence> Search(IProgressIndicator progressIndicator)
    {
      var occurrences = base.Search(progressIndicator);
      // Filtering is done once on the finished collection, not per occurrence. With the flag on,
      // the base results are returned untouched.
      if (!myShowCompilerGenerated)
        return CompilerGeneratedCodeUtil.FilterBadCompilerGenerated(occurrences);
      return occurrences;
    }
  }
}
