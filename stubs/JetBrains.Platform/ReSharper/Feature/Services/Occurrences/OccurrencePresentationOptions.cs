// Stand-in for the platform's options of how a search result is shown.
namespace JetBrains.ReSharper.Feature.Services.Occurrences
{
  public struct OccurrencePresentationOptions
  {
    public static readonly OccurrencePresentationOptions DefaultOptions = new OccurrencePresentationOptions();
  }
}
