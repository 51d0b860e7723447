using JetBrains.DotPeek.ReSharper;
using JetBrains.ProjectModel;
using JetBrains.ReSharper.Feature.Services.ExternalSources.Core;

namespace JetBrains.DotPeek.Features.Resources
{
  [SolutionComponent]
  public class ResourceExternalSourcesProvider : BindExternalSourcesProviderBase
  {
    public ResourceExternalSourcesProvider(IDecompilationCache decompilationCache)
      : base(decompilationCache)
    {
    }

    public override string PresentableShortName
    {
      get { return "Resources"; }
    }

    public override string Id
    {
      get { return "resource"; }
    }
  }
}
