// Stand-in for the platform's search keywords of an options page.
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;

namespace JetBrains.Application.UI.Options
{
  public class OptionsPageKeywords
  {
    public OptionsPageKeywords([NotNull] IEnumerable<OptionsPageKeyword> keywords) { Keywords = keywords.ToList(); }

    [NotNull] public IReadOnlyList<OptionsPageKeyword> Keywords { get; }
  }
}
