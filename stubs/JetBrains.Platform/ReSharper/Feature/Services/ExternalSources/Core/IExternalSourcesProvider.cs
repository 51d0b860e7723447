// Stand-in for the platform's provider of files made from compiled assemblies: it tells which assembly a file was made from.
using JetBrains.Annotations;
using JetBrains.Util;

namespace JetBrains.ReSharper.Feature.Services.ExternalSources.Core
{
  public interface IExternalSourcesProvider
  {
    [NotNull] string PresentableShortName { get; }

    [CanBeNull] ExternalSourcesMapping MapFileToAssembly([NotNull] FileSystemPath file);
  }
}
