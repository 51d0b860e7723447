// Stand-in for the platform's map from the types of an exported assembly to their source files: each top-level type of the
// assembly's module goes to <namespace>/<type name>.cs (the types of one name share a file); a compiler-generated type gets
// a file only when compiler-generated code is shown.
using System.Collections.Generic;
using System.Linq;
using ICSharpCode.Decompiler.CSharp.ProjectDecompiler;
using JetBrains.Annotations;
using JetBrains.ProjectModel.Model2.Assemblies.Interfaces;
using JetBrains.ReSharper.Psi;
using JetBrains.ReSharper.Psi.Caches;
using JetBrains.ReSharper.Psi.Impl;
using JetBrains.ReSharper.Psi.Modules;

namespace JetBrains.ReSharper.Feature.Services.ExternalSources.CSharp.AssemblyExport.Mappings
{
  public class TypeFileMappings : ITypeFileMappings
  {
    private readonly Dictionary<string, string> myFiles;

    private TypeFileMappings(Dictionary<string, string> files)
    {
      myFiles = files;
    }

    public string TryGetFile(string typeReflectionName) => myFiles.TryGetValue(typeReflectionName, out var file) ? file : null;

    [NotNull]
    public static ITypeFileMappings Create([NotNull] IAssemblyFile assemblyFile, [NotNull] IPsiModules psiModules, [NotNull] ISymbolCache symbolCache,
      [CanBeNull] object filter, [CanBeNull] object progress, bool showCompilerGeneratedCode)
    {
      var module = (AssemblyPsiModule) assemblyFile.Assembly.PsiModule;
      return new TypeFileMappings(module.TypeSystem.MainModule.TopLevelTypeDefinitions
        .Where(type => showCompilerGeneratedCode || !module.Wrap(type).IsCompilerGenerated())
        .ToDictionary(type => type.ReflectionName,
          type => System.IO.Path.Combine(WholeProjectDecompiler.CleanUpDirectoryName(type.Namespace), WholeProjectDecompiler.CleanUpFileName(type.Name, ".cs"))));
    }
  }
}
