// Stand-in for the platform's decompiler of compiled elements for navigation, handed on to ICSharpCode.Decompiler: the element's
// top-level type, or the assembly's information (its module and assembly attributes) for an assembly's occurrence, is taken
// from the solution's decompilation cache, or decompiled to C# with settings made from the translator options and put there;
// the place is that file at the element's declaration or the attribute's offset. The options are noted with the file, so a
// changed option gives new text, and so is the place of each declaration, by which an offset in the file gives its element again.
// A whole module is decompiled the same way into one file of the cache, for the two sides of an assembly diff.
// With sources from symbol files on, a type's source comes first from its assembly's PDB (the solution's PDB cache finds it): the
// document of the element's, or else the type's, first sequence point, its embedded source put in the cache or the file it names after
// the folder substitutions, opened at that point; each step is reported to the shell's PDB logger, and where one fails it is decompiled.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection.Metadata;
using System.Reflection.Metadata.Ecma335;
using System.Text;
using System.Threading;
using ICSharpCode.Decompiler;
using ICSharpCode.Decompiler.CSharp;
using ICSharpCode.Decompiler.CSharp.OutputVisitor;
using ICSharpCode.Decompiler.CSharp.Syntax;
using ICSharpCode.Decompiler.CSharp.Transforms;
using ICSharpCode.Decompiler.Disassembler;
using ICSharpCode.Decompiler.Metadata;
using ICSharpCode.Decompiler.TypeSystem;
using JetBrains.Annotations;
using JetBrains.Application.Settings;
using JetBrains.DataFlow;
using JetBrains.Metadata.Utils.Pdb;
using JetBrains.Metadata.Utils.CodeTextWriter;
using JetBrains.ReSharper.ExternalSources.ReSharperIntegration;
using JetBrains.ReSharper.Feature.Services.ExternalSources.Core;
using JetBrains.ReSharper.Feature.Services.ExternalSources.MetadataTranslator;
using JetBrains.ReSharper.Feature.Services.ExternalSources.Pdb;
using JetBrains.ReSharper.Feature.Services.ExternalSources.Pdb.Cache;
using JetBrains.ReSharper.Feature.Services.ExternalSources.Utils;
using JetBrains.ReSharper.Feature.Services.Navigation;
using JetBrains.ReSharper.Feature.Services.Occurences;
using JetBrains.ReSharper.Psi.Impl;
using JetBrains.Symbols;
using JetBrains.Util;
using Settings = ICSharpCode.Decompiler.DecompilerSettings;

namespace JetBrains.ReSharper.ExternalSources.MetadataViewer
{
  [NavigationProvider]
  public class MetadataViewerNavigationProvider : INavigationProvider
  {
    private const string OptionsProperty = "Options";
    private static readonly Guid ourEmbeddedSource = new Guid("0e8a571b-6926-466e-b4ad-8ab04611f5fe");

    private readonly IDecompilationCache myDecompilationCache;
    private readonly TranslatorOptions myTranslatorOptions;
    private readonly ExternalSourcesNavigator myExternalSourcesNavigator;
    private readonly IContextBoundSettingsStore mySettings;
    private readonly PdbCache myPdbCache;
    private readonly DefaultPdbSpecificLogger myPdbLogger;

    /// <summary>The files of types and assembly attributes decompiled in this run, each with how it is made: made again when the options change, so that open tabs follow.</summary>
    private readonly Dictionary<FileSystemPath, Action> myWritten = new Dictionary<FileSystemPath, Action>();

    public MetadataViewerNavigationProvider([NotNull] Lifetime lifetime, [NotNull] IDecompilationCache decompilationCache, [NotNull] TranslatorOptions translatorOptions,
      [NotNull] ExternalSourcesNavigator externalSourcesNavigator, [NotNull] ISettingsStore settingsStore, [NotNull] PdbCache pdbCache,
      [NotNull] DefaultPdbSpecificLogger pdbLogger)
    {
      myDecompilationCache = decompilationCache;
      myTranslatorOptions = translatorOptions;
      myExternalSourcesNavigator = externalSourcesNavigator;
      mySettings = settingsStore.BindToContextTransient(ContextRange.ApplicationWide);
      myPdbCache = pdbCache;
      myPdbLogger = pdbLogger;
      translatorOptions.OptionsChanged.Advise(lifetime, () =>
      {
        Action[] written;
        lock (myWritten) written = myWritten.Values.ToArray();
        foreach (var decompile in written) decompile();
      });
    }

    public IEnumerable<Type> GetSupportedTargetTypes()
    {
      yield return typeof(MetadataTypeMember);
      yield return typeof(AssemblyInfoOccurrence);
    }

    public double Priority => 0;

    public IEnumerable<INavigationPoint> CreateNavigationPoints(object target, IEnumerable<INavigationPoint> basePoints)
    {
      var points = basePoints.ToList();
      if (points.Any())
        return points;

      if (target is AssemblyInfoOccurrence occurrence)
      {
        var assembly = (AssemblyPsiModule) occurrence.Assembly.PsiModule;
        var info = GetCacheItem(assembly, null);
        return info == null ? points : new[] { CreateNavigationPoint(assembly, info, Math.Max(occurrence.Offset, 0)) };
      }

      var element = (MetadataTypeMember) target;
      var module = (AssemblyPsiModule) element.Module;
      var type = element.Entity as ITypeDefinition ?? element.Entity.DeclaringTypeDefinition;
      while (type.DeclaringTypeDefinition != null)
        type = type.DeclaringTypeDefinition;

      var source = mySettings.GetValue((PdbNavigationSettings s) => s.UseSymbolFiles) ? TryGetSource(module, type, element.Entity) : null;
      if (source != null)
        return new[] { source };

      var item = GetCacheItem(module, type);
      if (item == null)
        return points;

      item.Properties.TryGetValue(Key(element.Entity), out var offsets);
      return new[] { CreateNavigationPoint(module, item, offsets == null ? 0 : Offsets(offsets)[0]) };
    }

    /// <summary>
    /// The place in the type's source that its assembly's PDB names, at the first sequence point of the element (of a property's or an
    /// event's accessors), or else of the type's methods; null where there is none, each step reported to the PDB logger.
    /// </summary>
    [CanBeNull]
    private INavigationPoint TryGetSource([NotNull] AssemblyPsiModule module, [NotNull] ITypeDefinition type, [NotNull] IEntity entity)
    {
      var pdb = myPdbCache[module.ContainingAssembly.GetFiles()[0]];
      var functions = pdb == null ? null : PdbReader.ReadPdb(pdb.PdbPath, PdbParseLevel.Everything)?.SourceFileInfo.Functions;
      if (functions == null)
        return null;
      var methods = module.TypeSystem.MainModule.MetadataFile.Metadata.GetTypeDefinition((TypeDefinitionHandle) type.MetadataToken).GetMethods();
      var own = (entity is IProperty property ? new IEntity[] { property.Getter, property.Setter } : entity is IEvent @event ? new[] { @event.AddAccessor, @event.RemoveAccessor } : new[] { entity })
        .Where(e => e != null).ToArray();
      // An async method's or an iterator's points are those of its state machine's MoveNext, the class that its attribute (an accessor's) names.
      var machine = own.SelectMany(e => e.GetAttributes()).FirstOrDefault(a => a.AttributeType.Name.EndsWith("StateMachineAttribute"))?.FixedArguments.FirstOrDefault().Value as IType;
      own = own.Concat(machine?.GetDefinition()?.Methods.Where(m => m.Name == "MoveNext") ?? new IMethod[0]).ToArray();
      var point = own.Select(e => e.MetadataToken).Concat(methods.Select(m => (EntityHandle) m))
        .Select(m => functions.TryGetValue(MetadataTokens.GetToken(m), out var function) ? function.SequencePoints.FirstOrDefault() : null).FirstOrDefault(p => p != null);
      if (point == null)
      {
        myPdbLogger.LogFailure("{0} names no source document of {1}", pdb.PdbPath, type.ReflectionName);
        return null;
      }

      var embedded = EmbeddedSource(pdb.PdbPath, point.Document);
      var path = embedded != null
        ? myDecompilationCache.PutCacheItem("Pdb", module.ContainingAssembly, "s." + EscapingFileNameUtil.EscapeFileName(point.Document), point.Document.Replace('\\', '/').Split('/').Last(), new Dictionary<string, string>(), embedded)?.Location
        : FileSystemPath.TryParse(FolderSubstitution.Apply(FolderSubstitution.FromSettings(mySettings, new SettingsSchema().GetIndexedEntry((PdbNavigationSettings s) => s.FolderSubstitutions)), point.Document));
      if (path == null || path.IsEmpty || !path.ExistsFile)
      {
        myPdbLogger.LogFailure("Source document of {0} missing: {1} ({2})", type.ReflectionName, point.Document, path);
        return null;
      }
      myPdbLogger.LogInformation("Source document of {0} found: {1}{2}", type.ReflectionName, path, embedded != null ? " (embedded in " + pdb.PdbPath + ")" : "");
      var lines = File.ReadAllText(path.FullPath).Split('\n');
      var offset = lines.Take(point.StartLine - 1).Sum(line => line.Length + 1) + point.StartColumn - 1;
      return myExternalSourcesNavigator.CreateNavigationPoint(path, new TextRange(offset), module.ContainingAssembly.FullAssemblyName, "Symbols");
    }

    /// <summary>The source of the document that the portable PDB embeds (compressed or not); null where it embeds none.</summary>
    [CanBeNull]
    private static string EmbeddedSource([NotNull] FileSystemPath pdbPath, [NotNull] string document)
    {
      using (var stream = pdbPath.OpenFileForReading())
      using (var provider = MetadataReaderProvider.FromPortablePdbStream(stream))
      {
        var reader = provider.GetMetadataReader();
        var blob = reader.Documents.Where(d => reader.GetString(reader.GetDocument(d).Name) == document)
          .SelectMany(d => reader.GetCustomDebugInformation(d)).Select(reader.GetCustomDebugInformation)
          .Where(i => reader.GetGuid(i.Kind) == ourEmbeddedSource).Select(i => reader.GetBlobBytes(i.Value)).FirstOrDefault();
        if (blob == null)
          return null;
        Stream content = new MemoryStream(blob, 4, blob.Length - 4);
        if (BitConverter.ToInt32(blob, 0) != 0)
          content = new DeflateStream(content, CompressionMode.Decompress);
        using (var text = new StreamReader(content, Encoding.UTF8, true))
          return text.ReadToEnd();
      }
    }

    /// <summary>
    /// The compiled type or member whose declaration in a file of decompiled types holds the offset, the innermost one; null
    /// where none does, or in any other file.
    /// </summary>
    [CanBeNull]
    public Psi.ITypeMember GetDeclaredElement([NotNull] FileSystemPath file, int offset)
      => Declarations(file).Where(d => d.Value[1] <= offset && offset <= d.Value[2]).OrderBy(d => d.Value[2] - d.Value[1]).Select(d => d.Key()).FirstOrDefault();

    /// <summary>The compiled types and members declared in a file of decompiled types; none in any other file.</summary>
    [NotNull]
    public IList<Psi.ITypeMember> GetDeclarations([NotNull] FileSystemPath file) => Declarations(file).Select(d => d.Key()).ToList();

    /// <summary>The declarations noted with a file of decompiled types, each with the offsets of its name, start and end; its element is resolved when asked for.</summary>
    [NotNull]
    private IEnumerable<KeyValuePair<Func<Psi.ITypeMember>, int[]>> Declarations([NotNull] FileSystemPath file)
    {
      var item = myDecompilationCache.GetCacheItem(file);
      if (item == null || item.DecompilerId != MetadataViewerExternalSourcesProvider.DecompilerId)
        return new KeyValuePair<Func<Psi.ITypeMember>, int[]>[0];
      var module = (AssemblyPsiModule) item.Assembly.PsiModule;
      return item.Properties.Where(p => p.Key != OptionsProperty).Select(p => new KeyValuePair<Func<Psi.ITypeMember>, int[]>(
        () => module.Wrap(module.TypeSystem.MainModule.ResolveEntity(MetadataTokens.EntityHandle(int.Parse(p.Key, NumberStyles.HexNumber)))), Offsets(p.Value)));
    }

    /// <summary>The cache's file of the whole module as one C# file, decompiled where it is missing or was written under other options.</summary>
    [CanBeNull]
    public FileSystemPath GetModuleFile([NotNull] AssemblyPsiModule module) => GetCacheItem(module, null, true)?.Location;

    [NotNull]
    private INavigationPoint CreateNavigationPoint([NotNull] AssemblyPsiModule module, [NotNull] DecompilationCacheItem item, int offset)
      => myExternalSourcesNavigator.CreateNavigationPoint(item.Location, new TextRange(offset), module.ContainingAssembly.FullAssemblyName, "Decompiled");

    /// <summary>
    /// The cache's file of the type, or of the assembly's information where no type is given, or of the whole module; decompiled
    /// again where it is missing or was written under other options.
    /// </summary>
    [CanBeNull]
    private DecompilationCacheItem GetCacheItem([NotNull] AssemblyPsiModule module, [CanBeNull] ITypeDefinition type, bool wholeModule = false)
    {
      var options = myTranslatorOptions.GetOptions();
      var signature = Describe(options);
      var moniker = wholeModule ? "Module" : type == null ? "AssemblyInfo" : "t." + type.ReflectionName;
      var name = wholeModule ? EscapingFileNameUtil.EscapeFileName(module.ContainingAssembly.Name) + ".cs"
        : type == null ? "AssemblyInfo.cs" : EscapingFileNameUtil.EscapeFileName(type.Name) + ".cs";
      var item = myDecompilationCache.GetCacheItem(MetadataViewerExternalSourcesProvider.DecompilerId, module.ContainingAssembly, moniker, name);
      if (item == null || item.Expired || !item.Properties.TryGetValue(OptionsProperty, out var written) || written != signature)
      {
        var properties = new Dictionary<string, string> { { OptionsProperty, signature } };
        var text = Decompile(module, type, wholeModule, options, properties);
        item = myDecompilationCache.PutCacheItem(MetadataViewerExternalSourcesProvider.DecompilerId, module.ContainingAssembly, moniker, name, properties, text);
        if (item != null && !wholeModule) lock (myWritten) myWritten[item.Location] = () => GetCacheItem(module, type);
      }
      return item;
    }

    /// <summary>Every value of the options, so that two options that give different text are told apart.</summary>
    [NotNull]
    private static string Describe([NotNull] object options)
      => string.Join(";", options.GetType().GetProperties().Select(p => p.Name + "=" + (p.PropertyType == typeof(FormatterOptions) ? "(" + Describe(p.GetValue(options)) + ")" : p.GetValue(options))));

    /// <summary>The properties of the file, under which the offsets of each declaration are noted.</summary>
    [NotNull]
    private static string Key([NotNull] IEntity entity) => MetadataTokens.GetToken(entity.MetadataToken).ToString("X8");

    /// <summary>The offsets noted for a declaration: of its name, its start and its end.</summary>
    [NotNull]
    private static int[] Offsets([NotNull] string value) => value.Split(',').Select(int.Parse).ToArray();

    /// <summary>
    /// The C# text of the type, or of the assembly's attributes, or of the whole module; the offsets of each declaration's name,
    /// start and end go into the positions.
    /// </summary>
    [NotNull]
    private static string Decompile([NotNull] AssemblyPsiModule module, [CanBeNull] ITypeDefinition type, bool wholeModule,
      [NotNull] MetadataTranslatorOptions options, [NotNull] Dictionary<string, string> positions)
    {
      var settings = Settings(options);
      // A protected assembly (one that asks disassemblers to leave it, by SuppressIldasmAttribute) keeps its bodies unless the options allow them.
      if (!options.DecompileProtectedAssemblies && module.TypeSystem.MainModule.GetAssemblyAttributes().Concat(module.TypeSystem.MainModule.GetModuleAttributes())
            .Any(a => a.AttributeType.FullName == typeof(System.Runtime.CompilerServices.SuppressIldasmAttribute).FullName))
        settings.DecompileMemberBodies = false;
      var decompiler = new CSharpDecompiler(module.TypeSystem, settings);
      if (options.ReplaceInvalidCharactersInIdentifiers)
        decompiler.AstTransforms.Add(new EscapeInvalidIdentifiers());
      var tree = wholeModule ? decompiler.DecompileWholeModuleAsSingleFile()
        : type == null ? decompiler.DecompileModuleAndAssemblyAttributes() : decompiler.DecompileTypes(new[] { (TypeDefinitionHandle) type.MetadataToken });

      var declarations = tree.Descendants.OfType<EntityDeclaration>().Where(d => d.GetSymbol() is IEntity e && !e.MetadataToken.IsNil).ToList();
      foreach (var declaration in declarations)
      {
        var entity = (IEntity) declaration.GetSymbol();
        var comments = new List<string>();
        if (options.ShowMetadataTokenValues)
          comments.Add(" Token: 0x" + Key(entity));
        if (options.ShowIlCodeInComments && entity is IMethod method && method.HasBody)
          comments.AddRange(Il(module.TypeSystem.MainModule.MetadataFile, (MethodDefinitionHandle) entity.MetadataToken));
        foreach (var comment in comments)
          declaration.AddLeadingTrivia(new Comment(comment, CommentType.SingleLine));
      }
      var header = new List<string>();
      if (options.ShowDescriptiveHeader && type != null)
        header.Add(" Type: " + type.ReflectionName);
      if (options.ShowAssemblyInfoInHeader)
        header.Add(" Assembly: " + module.ContainingAssembly.FullAssemblyName);
      if (options.DescribeTypeLocation)
        header.Add(" Location: " + module.ContainingAssembly.GetFiles()[0].Location.FullPath);
      foreach (var line in header)
        tree.FirstChild?.AddLeadingTrivia(new Comment(line, CommentType.SingleLine));

      var formatting = options.FormatterOptions.PlaceOpenBraceOnNewLine ? FormattingOptionsFactory.CreateAllman() : FormattingOptionsFactory.CreateKRStyle();
      formatting.IndentationString = options.FormatterOptions.UseTabs ? "\t" : new string(' ', options.FormatterOptions.IndentSize);
      var writer = new StringWriter { NewLine = "\n" };
      tree.AcceptVisitor(new CSharpOutputVisitor(TokenWriter.CreateWriterThatSetsLocationsInAST(writer, formatting.IndentationString), formatting));
      var text = writer.ToString();

      var lineStarts = new List<int> { 0 };
      for (var i = text.IndexOf('\n'); i >= 0; i = text.IndexOf('\n', i + 1))
        lineStarts.Add(i + 1);
      Func<TextLocation, int> offset = location => lineStarts[location.Line - 1] + location.Column - 1;
      foreach (var declaration in declarations)
        positions[Key((IEntity) declaration.GetSymbol())] = string.Join(",", offset(((AstNode) declaration.NameToken ?? declaration).StartLocation),
          offset(declaration.StartLocation), offset(declaration.EndLocation));
      return text;
    }

    /// <summary>The decompiler's settings for the options: those of the options that it has a setting for.</summary>
    [NotNull]
    private static Settings Settings([NotNull] MetadataTranslatorOptions options)
    {
      var settings = new Settings
      {
        ShowXmlDocumentation = options.ShowXmlDoc,
        DecompileMemberBodies = options.DecompileMethodBodies,
        UseExpressionBodyForCalculatedGetterOnlyProperties = options.UseExpressionBodiedMembers,
        NullPropagation = options.UseNullConditionalOperators,
        WithExpressions = options.UseWithExpressions,
        ForEachStatement = options.UseForeach,
        SwitchStatementOnString = options.UseSwitch,
        UsingStatement = options.UseUsing,
        LockStatement = options.UseLock,
        StringConcat = options.UsePlusInsteadOfStringConcat,
        // The namespace in braces, as the editor's C# outlining reads it.
        FileScopedNamespaces = false,
      };
      // Compiler-generated code is shown by leaving out the transforms that fold it back into what the source said.
      if (options.ShowCompilerGeneratedCode)
      {
        settings.AnonymousMethods = settings.AnonymousTypes = settings.YieldReturn = settings.AsyncAwait = settings.AsyncEnumerator = false;
        settings.AutomaticProperties = settings.AutomaticEvents = settings.FieldKeyword = settings.LocalFunctions = settings.FixedBuffers = false;
        settings.RecordClasses = settings.RecordStructs = false;
      }
      return settings;
    }

    /// <summary>The IL of the method's body, a comment a line, through the decompiler's disassembler.</summary>
    [NotNull]
    private static IEnumerable<string> Il([NotNull] MetadataFile file, MethodDefinitionHandle method)
    {
      var output = new PlainTextOutput();
      new MethodBodyDisassembler(output, CancellationToken.None).Disassemble(file, method);
      return output.ToString().TrimEnd().Split('\n').Select(line => " " + line.TrimEnd('\r'));
    }
  }
}
