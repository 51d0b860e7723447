// Stand-in for the platform's cache of decompiled sources.
using JetBrains.ProjectModel;

namespace JetBrains.ReSharper.Feature.Services.ExternalSources.Core
{
  [SolutionComponent]
  public class DecompilationCache : IDecompilationCache
  {
  }
}
