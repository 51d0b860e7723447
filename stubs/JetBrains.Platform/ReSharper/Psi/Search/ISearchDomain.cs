// Stand-in for the platform's search domain: the modules a search looks through.
using System.Collections.Generic;
using JetBrains.Annotations;

namespace JetBrains.ReSharper.Psi.Search
{
  public interface ISearchDomain
  {
    [NotNull] IEnumerable<IPsiModule> Modules { get; }
  }
}
