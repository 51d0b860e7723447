// Stand-in for the platform's service of files made from compiled assemblies: which assembly a file of the solution was made from.
using JetBrains.Annotations;
using JetBrains.ProjectModel;
using JetBrains.Util;

namespace JetBrains.ReSharper.Feature.Services.ExternalSources.Core
{
  public interface IExternalSourcesService
  {
    [CanBeNull] ExternalSourcesMapping GetMapping([NotNull] IProjectFile projectFile);

    [CanBeNull] ExternalSourcesMapping TryGetMapping([NotNull] FileSystemPath file);
  }
}
