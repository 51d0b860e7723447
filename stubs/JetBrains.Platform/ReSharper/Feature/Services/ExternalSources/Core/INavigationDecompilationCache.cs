// Stand-in for the platform's cache of the files made for navigation to compiled code.
namespace JetBrains.ReSharper.Feature.Services.ExternalSources.Core
{
  public interface INavigationDecompilationCache : IDecompilationCache
  {
  }
}
