// Stand-in for the platform's tie of a file made from a compiled assembly to that assembly.
using JetBrains.Annotations;
using JetBrains.ProjectModel.Model2.Assemblies.Interfaces;

namespace JetBrains.ReSharper.Feature.Services.ExternalSources.Core
{
  public class ExternalSourcesMapping
  {
    public ExternalSourcesMapping([NotNull] IAssembly assembly) { Assembly = assembly; }

    public ExternalSourcesMapping([NotNull] IAssembly assembly, [NotNull] JetBrains.Util.FileSystemPath file, [NotNull] IExternalSourcesProvider provider, bool isTransient) : this(assembly) { Provider = provider; }

    [NotNull] public IAssembly Assembly { get; }

    /// <summary>The provider that made the tie; null where none is named.</summary>
    [CanBeNull] public IExternalSourcesProvider Provider { get; }
  }
}
