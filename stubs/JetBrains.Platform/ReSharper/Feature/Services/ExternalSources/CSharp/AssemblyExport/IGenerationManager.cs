// Stand-in for the platform's generation log: what was generated and what could not be.
using JetBrains.Annotations;

namespace JetBrains.ReSharper.Feature.Services.ExternalSources.CSharp.AssemblyExport
{
  public interface IGenerationManager
  {
    void AddDoneItem([NotNull] string name, [NotNull] string path, [NotNull] string assemblyName, [NotNull] string assemblyPath, [NotNull] string message);

    void AddInfoItem([NotNull] string name, [NotNull] string path, [NotNull] string assemblyName, [NotNull] string assemblyPath, [NotNull] string message);
  }
}
