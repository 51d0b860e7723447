// Stand-in for the platform's kinds of search results.
namespace JetBrains.ReSharper.Feature.Services.Occurrences
{
  public enum OccurrenceType
  {
    Occurrence,
  }
}
