// Stand-in for the platform's layout of the cache of decompiled files: its folder in the user's settings (the stand-in lays out one depth).
using JetBrains.Annotations;
using JetBrains.Application.Environment.Components;
using JetBrains.Util;

namespace JetBrains.ReSharper.Feature.Services.ExternalSources.Core.Impl
{
  public class DecompilationCacheStructure
  {
    public DecompilationCacheStructure([NotNull] ProductSettingsLocation productSettingsLocation, bool additionalStructureDepth)
    {
      Root = productSettingsLocation.GetUserSettingsNonRoamingDir().Combine("DecompilerCache");
    }

    [NotNull] public FileSystemPath Root { get; }
  }
}
