// Stand-in for the platform's service of files made from compiled assemblies: the first provider that knows the file names its assembly.
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using JetBrains.ProjectModel;
using JetBrains.Util;

namespace JetBrains.ReSharper.Feature.Services.ExternalSources.Core
{
  [SolutionComponent]
  public class ExternalSourcesService : IExternalSourcesService
  {
    private readonly IEnumerable<IExternalSourcesProvider> myProviders;

    public ExternalSourcesService([NotNull] IEnumerable<IExternalSourcesProvider> providers)
    {
      myProviders = providers;
    }

    public ExternalSourcesMapping GetMapping(IProjectFile projectFile) => TryGetMapping(projectFile.Location);

    public ExternalSourcesMapping TryGetMapping(FileSystemPath file)
      => myProviders.Select(provider => provider.MapFileToAssembly(file)).FirstOrDefault(mapping => mapping != null);
  }
}
