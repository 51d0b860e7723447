// Stand-in for the platform's choice made in the advanced Find Usages dialog.
using System.Collections.Generic;
using JetBrains.Annotations;
using JetBrains.ReSharper.Psi;
using JetBrains.ReSharper.Psi.Search;

namespace JetBrains.ReSharper.Features.Navigation.Features.FindUsagesAdvanced.Core
{
  /// <summary>
  /// Read-only record of the elements, search pattern and domain given at construction.
  /// </summary>
  public class AdvancedSearchInfo
  {
    public AdvancedSearchInfo([NotNull] ICollection<DeclaredElementInstance> elements, SearchPattern pattern, [NotNull] ISearchDomain domain)
    {
      Elements = elements;
      Pattern = pattern;
      Domain = domain;
    }

    [NotNull] public ICollection<DeclaredElementInstance> Elements { get; }
    public SearchPattern Pattern { get; }
    [NotNull] public ISearchDomain Domain { get; }
  }
}
