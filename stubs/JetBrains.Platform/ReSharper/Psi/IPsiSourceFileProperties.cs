// Stand-in for the platform's code-model properties of a source file.
using System.Collections.Generic;
using JetBrains.Annotations;

namespace JetBrains.ReSharper.Psi
{
  public interface IPsiSourceFileProperties
  {
    bool ShouldBuildPsi { get; }
    bool ProvidesCodeModel { get; }
    bool IsGeneratedFile { get; }
    bool IsICacheParticipant { get; }
    bool IsNonUserFile { get; }
    [NotNull] IEnumerable<string> GetPreImportedNamespaces();
    [CanBeNull] string GetDefaultNamespace();
    [NotNull] ICollection<PreProcessingDirective> GetDefines();
  }
}
