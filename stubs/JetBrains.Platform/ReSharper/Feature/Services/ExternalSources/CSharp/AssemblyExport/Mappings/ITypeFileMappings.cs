// Stand-in for the platform's map from the types of an exported assembly to their source files.
using JetBrains.Annotations;

namespace JetBrains.ReSharper.Feature.Services.ExternalSources.CSharp.AssemblyExport.Mappings
{
  public interface ITypeFileMappings
  {
    /// <summary>The source file, relative to the sources' folder, of the top-level type of that reflection name; null for a type that gets none.</summary>
    [CanBeNull] string TryGetFile([NotNull] string typeReflectionName);
  }
}
