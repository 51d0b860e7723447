// Stand-in for the platform's cache of decompiled sources.
namespace JetBrains.ReSharper.Feature.Services.ExternalSources.Core
{
  public interface IDecompilationCache
  {
  }
}
