// Stand-in for the platform's consumer that collects what a search finds as occurrences.
using System.Collections.Generic;
using JetBrains.ReSharper.Feature.Services.Occurences;
using JetBrains.ReSharper.Psi;
using JetBrains.ReSharper.Psi.Search;

namespace JetBrains.ReSharper.Feature.Services.Search
{
  public class SearchResultsConsumer : IFindResultConsumer
  {
    private readonly List<object> myOccurences = new List<object>();

    public void Accept(IDeclaredElement element) => myOccurences.Add(new DeclaredElementOccurence(element));

    public IEnumerable<object> GetOccurences() => myOccurences;
  }
}
