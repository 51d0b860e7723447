// Stand-in for the platform's consumer that turns what a usages search finds into occurrences.
using JetBrains.Annotations;
using JetBrains.ReSharper.Feature.Services.Occurrences;
using JetBrains.ReSharper.Psi.Search;

namespace JetBrains.ReSharper.Feature.Services.Navigation.Requests
{
  public interface ISearchResultsConsumer
  {
    /// <summary>The occurrence of the result; null leaves it out.</summary>
    [CanBeNull] IOccurrence Build([NotNull] FindResult result);
  }
}
