// Stand-in for the platform's PDB generation: handed on to ICSharpCode.Decompiler's portable PDB writer, with the assembly's own debug id.
using System.Linq;
using System.Reflection.Metadata;
using System.Reflection.PortableExecutable;
using ICSharpCode.Decompiler;
using ICSharpCode.Decompiler.CSharp;
using ICSharpCode.Decompiler.DebugInfo;
using ICSharpCode.Decompiler.Metadata;
using JetBrains.Annotations;
using JetBrains.Application.Environment.Components;
using JetBrains.Application.Threading;
using JetBrains.Application.Threading.Tasks;
using JetBrains.ProjectModel.model2.Assemblies.AssemblyToAssemblyResolvers;
using JetBrains.ProjectModel.Model2.Assemblies.Interfaces;
using JetBrains.ReSharper.Feature.Services.ExternalSources.CSharp.AssemblyExport;
using JetBrains.ReSharper.Feature.Services.ExternalSources.CSharp.AssemblyExport.Mappings;
using JetBrains.ReSharper.Feature.Services.ExternalSources.Core;
using JetBrains.ReSharper.Psi.Caches;
using JetBrains.ReSharper.Psi.Modules;
using JetBrains.Util;

namespace JetBrains.ReSharper.Feature.Services.ExternalSources.CSharp.Pdb
{
  public class PdbGenerationManager
  {
    protected readonly IPsiModules myPsiModules;
    protected readonly ISymbolCache mySymbolCache;

    public PdbGenerationManager(IPsiModules psiModules, ISymbolCache symbolCache, ITaskHost tasks, IShellLocks shellLocks, IGenerationManager generationManager,
      AssemblyToAssemblyReferencesResolveManager assemblyToAssemblyReferencesResolveManager, IDecompilationCache decompilationCache, ProductSettingsLocation productSettingsLocation)
    {
      myPsiModules = psiModules;
      mySymbolCache = symbolCache;
    }

    /// <summary>Writes a portable PDB of the decompiled assembly, with the sources in it; its id is the one the assembly names, so that a debugger takes it.</summary>
    public void Export([NotNull] IAssemblyFile assemblyFile, [NotNull] FileSystemPath pdbPath)
    {
      var location = assemblyFile.Location;
      using (var stream = location.OpenFileForReading())
      {
        var file = new PEFile(location.FullPath, stream, PEStreamOptions.PrefetchEntireImage);
        var settings = new DecompilerSettings { ShowXmlDocumentation = false };
        var resolver = new UniversalAssemblyResolver(location.FullPath, false, file.DetectTargetFrameworkId());
        var decompiler = new CSharpDecompiler(file, resolver, settings);
        var codeView = file.Reader.ReadDebugDirectory().FirstOrDefault(e => e.Type == DebugDirectoryEntryType.CodeView);
        var writer = new PortablePdbWriter { NoLogo = true };
        if (codeView.Type == DebugDirectoryEntryType.CodeView)
          writer.PdbId = new BlobContentId(file.Reader.ReadCodeViewDebugDirectoryData(codeView).Guid, codeView.Stamp);
        // Written to the file only when whole, so that a failure leaves no empty or partial PDB behind.
        var pdb = new System.IO.MemoryStream();
        writer.WritePdb(file, decompiler, settings, pdb);
        pdbPath.Directory.CreateDirectory();
        System.IO.File.WriteAllBytes(pdbPath.FullPath, pdb.ToArray());
      }
    }

    protected virtual bool CreateFolderForProjectSources() => false;

    [NotNull]
    protected virtual FileSystemPath GetFolderForSources([NotNull] IAssemblyFile assemblyFile, [NotNull] FileSystemPath pdbPath) => pdbPath.Directory;

    protected virtual bool PutSourcesIntoDecompilationCache() => true;

    [CanBeNull]
    protected virtual ITypeFileMappings TryCreateTypeFileMappings([NotNull] IAssemblyExportParameters assemblyExportParameters) => null;
  }
}
