// Stand-in for the platform's provider of sources shown as decompiled C#: it knows the files that the decompiler of compiled
// elements (MetadataViewerNavigationProvider) put into the decompilation cache as made from their assembly.
using JetBrains.Annotations;
using JetBrains.ProjectModel;
using JetBrains.ReSharper.Feature.Services.ExternalSources.Core;
using JetBrains.Util;

namespace JetBrains.ReSharper.ExternalSources.MetadataViewer
{
  [SolutionComponent]
  public class MetadataViewerExternalSourcesProvider : IExternalSourcesProvider
  {
    /// <summary>The decompiler id of the cache's files of decompiled types.</summary>
    public const string DecompilerId = "MetadataViewer";

    private readonly IDecompilationCache myDecompilationCache;

    public MetadataViewerExternalSourcesProvider([NotNull] IDecompilationCache decompilationCache)
    {
      myDecompilationCache = decompilationCache;
    }

    public string PresentableShortName => "Decompiler";

    public ExternalSourcesMapping MapFileToAssembly(FileSystemPath file)
    {
      var item = myDecompilationCache.GetCacheItem(file);
      return item != null && item.DecompilerId == DecompilerId ? new ExternalSourcesMapping(item.Assembly, file, this, isTransient: false) : null;
    }
  }
}
