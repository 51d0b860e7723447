// Stand-in for the platform's module of an assembly: its code model read by the decompiler's type system, on first use.
using System;
using System.Linq;
using System.Reflection.PortableExecutable;
using ICSharpCode.Decompiler.Metadata;
using ICSharpCode.Decompiler.TypeSystem;
using JetBrains.Metadata.Utils;
using JetBrains.ProjectModel.Model2.Assemblies.Impl;
using JetBrains.ProjectModel.Model2.Assemblies.Interfaces;
using JetBrains.ReSharper.Psi.Caches;
using Ts = ICSharpCode.Decompiler.TypeSystem;

namespace JetBrains.ReSharper.Psi.Impl
{
  public class AssemblyPsiModule : IAssemblyPsiModule, IDeclarationsCache
  {
    private readonly Lazy<DecompilerTypeSystem> myTypeSystem;

    public AssemblyPsiModule(IAssembly assembly)
    {
      ContainingAssembly = assembly;
      myTypeSystem = new Lazy<DecompilerTypeSystem>(() =>
      {
        var path = assembly.GetFiles()[0].Location.FullPath;
        var file = new PEFile(path, PEStreamOptions.PrefetchEntireImage);
        var resolver = new UniversalAssemblyResolver(path, false, file.DetectTargetFrameworkId());
        return new DecompilerTypeSystem(file, resolver);
      });
    }

    public string Name => ContainingAssembly.Name;

    public IAssembly ContainingAssembly { get; }

    public IAssembly Assembly => ContainingAssembly;

    public JetBrains.Util.Dotnet.TargetFrameworkIds.TargetFrameworkId TargetFrameworkId => ContainingAssembly.TargetFrameworkId;

    /// <summary>The decompiler's view of the assembly, its references resolved where they are found.</summary>
    public DecompilerTypeSystem TypeSystem => myTypeSystem.Value;

    public INamespace GlobalNamespace => new MetadataNamespace(this, TypeSystem.MainModule.RootNamespace);

    public PredefinedType GetPredefinedType()
      => new PredefinedType(Known(KnownTypeCode.Object), Known(KnownTypeCode.ValueType), Known(KnownTypeCode.Enum), Known(KnownTypeCode.MulticastDelegate));

    private IDeclaredType Known(KnownTypeCode code) => new MetadataDeclaredType(this, TypeSystem.FindType(code));

    /// <summary>The type element of a definition, of the kind it is.</summary>
    public ITypeElement Wrap(ITypeDefinition definition) => MetadataTypeElement.Create(this, definition);

    public ITypeMember Wrap(IEntity entity)
      => entity is ITypeDefinition type ? Wrap(type) : (ITypeMember) MetadataTypeMember.Create(this, (IMember) entity);

    /// <summary>
    /// The entity (a base of a type or member of this module) taken in the module of its own assembly where the solution holds that
    /// assembly or resolves this assembly's reference to it, as navigation needs it; else in this module.
    /// </summary>
    public ITypeMember WrapInOwnModule(IEntity entity)
    {
      var solution = ContainingAssembly.GetFiles()[0].GetSolution();
      var name = entity.ParentModule?.FullAssemblyName;
      var own = solution.GetPsiServices().Modules.GetModules().OfType<AssemblyPsiModule>().FirstOrDefault(m => m.TypeSystem.MainModule.FullAssemblyName == name)
        ?? (name == null ? null : solution.GetComponent<AssemblyCollection>().Resolve(ContainingAssembly, AssemblyNameInfo.Parse(name))?.PsiModule as AssemblyPsiModule);
      // Its token is taken there only in the same build of the assembly (one module version id).
      return own == null || Mvid(own.TypeSystem.MainModule) != Mvid(entity.ParentModule) ? Wrap(entity) : own.Wrap(own.TypeSystem.MainModule.ResolveEntity(entity.MetadataToken));
    }

    private static Guid Mvid(Ts.IModule module)
    {
      var metadata = module.MetadataFile?.Metadata;
      return metadata == null ? Guid.Empty : metadata.GetGuid(metadata.GetModuleDefinition().Mvid);
    }

    /// <summary>The entity of this assembly whose documentation id ("T:Ns.Type", "M:Ns.Type.Method(System.Int32)") is given.</summary>
    public ITypeMember FindByXmlDocId(string id)
    {
      var entity = TypeSystem.MainModule.TypeDefinitions
        .SelectMany(t => new IEntity[] { t }.Concat(t.Members))
        .Where(e => !e.MetadataToken.IsNil) // members that the type system makes up have no id
        .FirstOrDefault(e => ICSharpCode.Decompiler.Documentation.IdStringProvider.GetIdString(e) == id);
      return entity == null ? null : Wrap(entity);
    }

    public override string ToString() => "Module " + Name;
  }
}
