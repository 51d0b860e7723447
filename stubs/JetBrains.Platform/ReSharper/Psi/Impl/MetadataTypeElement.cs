// Stand-in for the platform's compiled type, over a type definition of the decompiler's type system.
using System.Collections.Generic;
using System.Linq;
using JetBrains.ReSharper.Psi.Resolve;
using Ts = ICSharpCode.Decompiler.TypeSystem;

namespace JetBrains.ReSharper.Psi.Impl
{
  public abstract class MetadataTypeElement : MetadataTypeMember, ITypeElement
  {
    private readonly Ts.ITypeDefinition myDefinition;

    private MetadataTypeElement(AssemblyPsiModule module, Ts.ITypeDefinition definition) : base(module, definition)
    {
      myDefinition = definition;
    }

    public static ITypeElement Create(AssemblyPsiModule module, Ts.ITypeDefinition definition)
    {
      switch (definition.Kind)
      {
        case Ts.TypeKind.Struct: return new Struct(module, definition);
        case Ts.TypeKind.Interface: return new Interface(module, definition);
        case Ts.TypeKind.Enum: return new Enum(module, definition);
        case Ts.TypeKind.Delegate: return new Delegate(module, definition);
        default: return new Class(module, definition);
      }
    }

    public string ClrName => myDefinition.ReflectionName;

    public IEnumerable<IConstructor> Constructors => myDefinition.Methods.Where(m => m.IsConstructor).Select(m => (IConstructor) Create(myModule, m));

    /// <summary>Nested types, then fields, methods, properties and events.</summary>
    public IEnumerable<ITypeMember> GetMembers()
      => myDefinition.NestedTypes.Select(t => (ITypeMember) myModule.Wrap(t)).Concat(myDefinition.Members.Select(m => (ITypeMember) Create(myModule, m)));

    /// <summary>
    /// The mode argument is ignored in this stub and the table lists member and nested type names,
    /// unlike the platform, where the mode picks which symbols it holds.
    /// </summary>
    public ISymbolTable GetOwnMembersSymbolTable(SymbolTableMode mode) => new SymbolTable(myDefinition.Members.Select(m => m.Name).Concat(myDefinition.NestedTypes.Select(t => t.Name)));

    public IList<IDeclaredType> GetSuperTypes() => myDefinition.DirectBaseTypes.Select(t => (IDeclaredType) new MetadataDeclaredType(myModule, t)).ToList();

    public INamespace GetContainingNamespace()
    {
      var ns = myDefinition.ParentModule.RootNamespace;
      foreach (var name in myDefinition.Namespace.Split(new[] { '.' }, System.StringSplitOptions.RemoveEmptyEntries))
        ns = ns.GetChildNamespace(name) ?? ns;
      return new MetadataNamespace(myModule, ns);
    }

    public override string ToString() => ClrName;

    private class SymbolTable : ISymbolTable
    {
      private readonly IEnumerable<string> myNames;
      public SymbolTable(IEnumerable<string> names) { myNames = names; }
      public IEnumerable<string> Names() => myNames.Distinct();
    }

    private class Class : MetadataTypeElement, IClass { public Class(AssemblyPsiModule m, Ts.ITypeDefinition d) : base(m, d) { } }
    private class Struct : MetadataTypeElement, IStruct { public Struct(AssemblyPsiModule m, Ts.ITypeDefinition d) : base(m, d) { } }
    private class Interface : MetadataTypeElement, IInterface { public Interface(AssemblyPsiModule m, Ts.ITypeDefinition d) : base(m, d) { } }
    private class Enum : MetadataTypeElement, IEnum { public Enum(AssemblyPsiModule m, Ts.ITypeDefinition d) : base(m, d) { } }
    private class Delegate : MetadataTypeElement, IDelegate { public Delegate(AssemblyPsiModule m, Ts.ITypeDefinition d) : base(m, d) { } }
  }
}
