using JetBrains.Annotations;
using JetBrains.Application.Progress;
using System.Collections.Generic;
using JetBrains.DataStructures;
using JetBrains.ReSharper.Feature.Services.ExternalSources.Core;
using JetBrains.ReSharper.Feature.Services.ExternalSources.Core.Impl;
using JetBrains.ReSharper.Feature.Services.Navigation;
using JetBrains.ReSharper.Psi;
using JetBrains.Util;

namespace JetBrains.DotPeek.ReSharper
{
  public abstract class BindExternalSourcesProviderBase : IExternalSourcesProvider
  {
    private readonly IDecompilationCache myDecompilationCache;

    [NotNull] public abstract string PresentableShortName { get; }
    [NotNull] public abstract string Id { get; }

    protected BindExternalSourcesProviderBase([NotNull] IDecompilationCache decompilationCache)
    {
      myDecompilationCache = decompilationCache;
    }

    public int Priority
    {
      get { return 0; }
    }

    public bool Enabled
    {
      get { return true; }
    }

    public bool AllowExpired
    {
      get { return true; }
    }

    public bool IsApplicable(CompiledElementNavigationInfo navigationInfo)
    {
      return true;
    }

    public ExternalSourcesMapping MapFileToAssembly(FileSystemPath file)
    {
      // A file that is missing from the cache maps to nothing.
      var cacheItem = myDecompilationCache.GetCacheItem(file);
      if (cacheItem == null)
      {
        return null;
      }
      if (cacheItem.DecompilerId != Id)
      {
        return null;
      }
      // Because AllowExpired is fixed at true here, expired cache items are still mapped.
      if (!AllowExpired && cacheItem.Expired)
      {
        return null;
      }
      return new ExternalSourcesMapping(cacheItem.Assembly, file, this, isTransient: false);
    }

    public IReadOnlyCollection<ExternalSourcesMapping> NavigateToSources(ICompiledElement compiledElement, ITaskExecutor taskExecutor)
    {
      // Returns an empty collection rather than null; this provider never produces new sources on
      // navigation.
      return ImmutableArray<ExternalSourcesMapping>.Empty;
    }
  }
}
