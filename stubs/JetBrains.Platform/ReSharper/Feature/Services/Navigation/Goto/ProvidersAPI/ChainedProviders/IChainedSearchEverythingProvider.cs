// Stand-in for the platform's mark of a provider that the search-everything goto may chain after another.
namespace JetBrains.ReSharper.Feature.Services.Navigation.Goto.ProvidersAPI.ChainedProviders
{
  public interface IChainedSearchEverythingProvider
  {
  }
}
