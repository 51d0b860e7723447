// Stand-in for the platform's PDB generation: the assembly is decompiled by ICSharpCode.Decompiler into the source files that
// the type mappings name, written where the manager's overrides say, and a portable PDB is built over them with
// System.Reflection.Metadata (one document per file, the decompiler's sequence points), with the assembly's own debug id.
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.IO;
using System.Linq;
using System.Reflection.Metadata;
using System.Reflection.Metadata.Ecma335;
using System.Reflection.PortableExecutable;
using System.Security.Cryptography;
using System.Text;
using ICSharpCode.Decompiler;
using ICSharpCode.Decompiler.CSharp;
using ICSharpCode.Decompiler.CSharp.OutputVisitor;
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
using SequencePoint = ICSharpCode.Decompiler.DebugInfo.SequencePoint;

namespace JetBrains.ReSharper.Feature.Services.ExternalSources.CSharp.Pdb
{
  public class PdbGenerationManager
  {
    private const string DecompilerId = "Pdb";
    private static readonly Guid ourSha256 = new Guid("8829d00f-11b8-4213-878b-770e8597ac16");
    private static readonly Guid ourCSharp = new Guid("3f5162f8-07c6-11d3-9053-00c04fa302a1");

    protected readonly IPsiModules myPsiModules;
    protected readonly ISymbolCache mySymbolCache;
    private readonly IDecompilationCache myDecompilationCache;

    public PdbGenerationManager(IPsiModules psiModules, ISymbolCache symbolCache, ITaskHost tasks, IShellLocks shellLocks, IGenerationManager generationManager,
      AssemblyToAssemblyReferencesResolveManager assemblyToAssemblyReferencesResolveManager, IDecompilationCache decompilationCache, ProductSettingsLocation productSettingsLocation)
    {
      myPsiModules = psiModules;
      mySymbolCache = symbolCache;
      myDecompilationCache = decompilationCache;
    }

    private class AssemblyExportParameters : IAssemblyExportParameters
    {
      public AssemblyExportParameters(IAssemblyFile assemblyFile) { AssemblyFile = assemblyFile; }
      public IAssemblyFile AssemblyFile { get; }
      // The decompiler's default settings, with which the sources are made, hide compiler-generated code.
      public bool ShowCompilerGeneratedCode => false;
    }

    /// <summary>
    /// Writes the sources of the decompiled assembly and a portable PDB whose documents name them; its id is the one the
    /// assembly names, so that a debugger takes it. Without type mappings the assembly goes into one file of its name.
    /// </summary>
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
        var mappings = TryCreateTypeFileMappings(new AssemblyExportParameters(assemblyFile));
        var folder = GetFolderForSources(assemblyFile, pdbPath);
        if (CreateFolderForProjectSources())
          folder = folder.Combine(assemblyFile.Assembly.Name);

        var metadata = new MetadataBuilder();
        var methods = new Dictionary<MethodDefinitionHandle, (DocumentHandle Document, BlobHandle Points)>();
        var files = decompiler.TypeSystem.MainModule.TopLevelTypeDefinitions
          .Where(type => !CSharpDecompiler.MemberIsHidden(file, type.MetadataToken, settings))
          .GroupBy(type => mappings == null ? assemblyFile.Assembly.Name + ".cs" : mappings.TryGetFile(type.ReflectionName));
        foreach (var types in files.Where(f => f.Key != null))
        {
          var tree = decompiler.DecompileTypes(types.Select(type => (TypeDefinitionHandle) type.MetadataToken));
          var text = new StringWriter();
          tree.AcceptVisitor(new CSharpOutputVisitor(TokenWriter.CreateWriterThatSetsLocationsInAST(text), settings.CSharpFormattingOptions));
          FileSystemPath source;
          if (PutSourcesIntoDecompilationCache())
            source = myDecompilationCache.PutCacheItem(DecompilerId, assemblyFile.Assembly, assemblyFile.Assembly.Name, types.Key, new Dictionary<string, string>(), text.ToString()).Location;
          else
          {
            source = folder.Combine(types.Key);
            source.Directory.CreateDirectory();
            source.WriteAllText(text.ToString(), Encoding.UTF8);
          }
          var document = metadata.AddDocument(metadata.GetOrAddDocumentName(source.FullPath), metadata.GetOrAddGuid(ourSha256),
            metadata.GetOrAddBlob(SHA256.Create().ComputeHash(File.ReadAllBytes(source.FullPath))), metadata.GetOrAddGuid(ourCSharp));
          foreach (var function in decompiler.CreateSequencePoints(tree))
          {
            var method = (MethodDefinitionHandle) (function.Key.MoveNextMethod ?? function.Key.Method).MetadataToken;
            if (!method.IsNil && !methods.ContainsKey(method))
              methods.Add(method, (document, EncodeSequencePoints(metadata, file, method, function.Value)));
          }
        }
        foreach (var method in file.Metadata.MethodDefinitions)
        {
          methods.TryGetValue(method, out var info);
          metadata.AddMethodDebugInformation(info.Document, info.Points);
        }

        var rowCounts = Enumerable.Range(0, MetadataTokens.TableCount).Select(table => file.Metadata.GetTableRowCount((TableIndex) table)).ToImmutableArray();
        var entryPoint = MetadataTokens.MethodDefinitionHandle(file.Reader.PEHeaders.CorHeader.EntryPointTokenOrRelativeVirtualAddress);
        var pdbId = codeView.Type == DebugDirectoryEntryType.CodeView ? new BlobContentId(file.Reader.ReadCodeViewDebugDirectoryData(codeView).Guid, codeView.Stamp) : (BlobContentId?) null;
        var pdb = new BlobBuilder();
        new PortablePdbBuilder(metadata, rowCounts, entryPoint, pdbId == null ? null : (Func<IEnumerable<Blob>, BlobContentId>) (_ => pdbId.Value)).Serialize(pdb);
        // Written to the file only when whole, so that a failure leaves no empty or partial PDB behind.
        pdbPath.Directory.CreateDirectory();
        File.WriteAllBytes(pdbPath.FullPath, pdb.ToArray());
      }
    }

    /// <summary>The sequence points blob of a method (portable PDB format): its local signature, then each point as deltas of the one before.</summary>
    private static BlobHandle EncodeSequencePoints([NotNull] MetadataBuilder metadata, [NotNull] PEFile file, MethodDefinitionHandle method, [NotNull] List<SequencePoint> points)
    {
      if (points.Count == 0) return default;
      var rva = file.Metadata.GetMethodDefinition(method).RelativeVirtualAddress;
      var signature = rva == 0 ? default : file.Reader.GetMethodBody(rva).LocalSignature;
      var blob = new BlobBuilder();
      blob.WriteCompressedInteger(signature.IsNil ? 0 : MetadataTokens.GetRowNumber(signature));
      SequencePoint previous = null, previousVisible = null;
      foreach (var point in points)
      {
        blob.WriteCompressedInteger(point.Offset - (previous?.Offset ?? 0));
        previous = point;
        if (point.IsHidden)
        {
          blob.WriteInt16(0);
          continue;
        }
        var lines = point.EndLine - point.StartLine;
        blob.WriteCompressedInteger(lines);
        if (lines == 0)
          blob.WriteCompressedInteger(point.EndColumn - point.StartColumn);
        else
          blob.WriteCompressedSignedInteger(point.EndColumn - point.StartColumn);
        if (previousVisible == null)
        {
          blob.WriteCompressedInteger(point.StartLine);
          blob.WriteCompressedInteger(point.StartColumn);
        }
        else
        {
          blob.WriteCompressedSignedInteger(point.StartLine - previousVisible.StartLine);
          blob.WriteCompressedSignedInteger(point.StartColumn - previousVisible.StartColumn);
        }
        previousVisible = point;
      }
      return metadata.GetOrAddBlob(blob);
    }

    protected virtual bool CreateFolderForProjectSources() => false;

    [NotNull]
    protected virtual FileSystemPath GetFolderForSources([NotNull] IAssemblyFile assemblyFile, [NotNull] FileSystemPath pdbPath) => pdbPath.Directory;

    protected virtual bool PutSourcesIntoDecompilationCache() => true;

    [CanBeNull]
    protected virtual ITypeFileMappings TryCreateTypeFileMappings([NotNull] IAssemblyExportParameters assemblyExportParameters) => null;
  }
}
