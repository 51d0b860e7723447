using JetBrains.DotPeek.ReSharper;
using JetBrains.ProjectModel;
using JetBrains.ReSharper.Feature.Services.ExternalSources.Core;

namespace JetBrains.DotPeek.Features.Resources
{
  /// <summary>
  /// Registers the "resx" external sources id used by the resx navigation provider's cache entries.
  /// </summary>
  [SolutionComponent]
  public class ResxExternalSourcesProvider : BindExternalSourcesProviderBase
  {
    public ResxExternalSourcesProvider(IDecompilationCache decompilationCache)
      : base(decompilationCache)
    {
    }

    public override string PresentableShortName
    {
      get { return "Resources Decompiler"; }
    }

    public override string Id
    {
      get { return "resx"; }
    }
  }
}
