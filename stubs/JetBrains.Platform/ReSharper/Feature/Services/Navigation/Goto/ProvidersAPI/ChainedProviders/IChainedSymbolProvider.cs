// Stand-in for the platform's mark of a symbol provider that a goto search may chain after another.
namespace JetBrains.ReSharper.Feature.Services.Navigation.Goto.ProvidersAPI.ChainedProviders
{
  public interface IChainedSymbolProvider
  {
  }
}
