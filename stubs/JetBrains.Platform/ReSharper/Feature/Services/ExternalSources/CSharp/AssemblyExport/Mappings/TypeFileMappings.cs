// Stand-in for the platform's map from the types of an exported assembly to their source files; the decompiler's PDB writer lays out the files itself.
using JetBrains.Annotations;
using JetBrains.ProjectModel.Model2.Assemblies.Interfaces;
using JetBrains.ReSharper.Psi.Caches;
using JetBrains.ReSharper.Psi.Modules;

namespace JetBrains.ReSharper.Feature.Services.ExternalSources.CSharp.AssemblyExport.Mappings
{
  public class TypeFileMappings : ITypeFileMappings
  {
    private TypeFileMappings() { }

    [NotNull]
    public static ITypeFileMappings Create([NotNull] IAssemblyFile assemblyFile, [NotNull] IPsiModules psiModules, [NotNull] ISymbolCache symbolCache,
      [CanBeNull] object filter, [CanBeNull] object progress, bool showCompilerGeneratedCode) => new TypeFileMappings();
  }
}
