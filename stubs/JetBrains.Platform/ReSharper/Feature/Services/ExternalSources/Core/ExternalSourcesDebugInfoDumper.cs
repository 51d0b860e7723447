// Stand-in for the platform's external-sources diagnostics dump: the parts of every provider, one after another.
using System.Collections.Generic;
using System.IO;
using JetBrains.Annotations;
using JetBrains.Application.Infra;
using JetBrains.ProjectModel;

namespace JetBrains.ReSharper.Feature.Services.ExternalSources.Core
{
  [SolutionComponent]
  public class ExternalSourcesDebugInfoDumper
  {
    private readonly IEnumerable<IExternalSourcesDebugInfoProvider> myProviders;

    public ExternalSourcesDebugInfoDumper([NotNull] IEnumerable<IExternalSourcesDebugInfoProvider> providers)
    {
      myProviders = providers;
    }

    public void Dump([NotNull] TextWriter writer)
    {
      foreach (var provider in myProviders)
        provider.Dump(writer);
    }
  }
}
