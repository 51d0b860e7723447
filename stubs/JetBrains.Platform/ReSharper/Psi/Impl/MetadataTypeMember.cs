// Stand-in for the platform's member of a compiled type, over a member of the decompiler's type system.
using System.Linq;
using ICSharpCode.Decompiler.TypeSystem;
using JetBrains.ProjectModel;
using Ts = ICSharpCode.Decompiler.TypeSystem;

namespace JetBrains.ReSharper.Psi.Impl
{
  public abstract class MetadataTypeMember : ITypeMember, ICompiledElement, IMetadataTokenOwner
  {
    protected readonly AssemblyPsiModule myModule;

    protected MetadataTypeMember(AssemblyPsiModule module, Ts.IEntity entity)
    {
      myModule = module;
      Entity = entity;
    }

    public Ts.IEntity Entity { get; }

    public static MetadataTypeMember Create(AssemblyPsiModule module, Ts.IMember member)
    {
      switch (member)
      {
        case Ts.IMethod method when method.IsAccessor: return new Accessor(module, method);
        case Ts.IMethod method when method.IsConstructor: return new Constructor(module, method);
        case Ts.IMethod method: return new Method(module, method);
        case Ts.IProperty property: return new Property(module, property);
        case Ts.IEvent @event: return new Event(module, @event);
        default: return new Field(module, member);
      }
    }

    public uint Token => (uint) System.Reflection.Metadata.Ecma335.MetadataTokens.GetToken(Entity.MetadataToken);

    public virtual string ShortName => Entity.Name;
    public IPsiModule Module => myModule;
    public bool IsStatic => Entity.IsStatic;
    /// <summary>
    /// Always true in this stub, unlike the platform, where an element turns invalid once its
    /// module is dropped.
    /// </summary>
    public bool IsValid() => true;
    public IPsiServices GetPsiServices() => GetSolution().GetPsiServices();
    public ISolution GetSolution() => myModule.ContainingAssembly.GetFiles()[0].GetSolution();

    public ITypeElement GetContainingType() => Entity.DeclaringTypeDefinition == null ? null : myModule.Wrap(Entity.DeclaringTypeDefinition);

    /// <summary>
    /// The member of the type (an inheritor of this member's type, maybe of another assembly) that overrides or implements this one,
    /// explicitly or not; this member is taken in the type's own compilation, and the member found carries the type's module.
    /// </summary>
    public ITypeMember GetOverrideIn(MetadataTypeElement type)
    {
      var derived = (Ts.ITypeDefinition) type.Entity;
      var own = Entity.DeclaringTypeDefinition == null ? null
        : derived.Compilation.FindType(Entity.DeclaringTypeDefinition.FullTypeName).GetDefinition()?.Members.FirstOrDefault(m => m.MetadataToken == Entity.MetadataToken);
      var found = own == null ? null : Ts.InheritanceHelper.GetDerivedMember(own, derived)
        ?? derived.Members.FirstOrDefault(m => m.ExplicitlyImplementedInterfaceMembers.Any(i => i.MemberDefinition.Equals(own)));
      return found == null ? null : type.myModule.Wrap(found);
    }

    public bool HasAttributeInstance(string attributeFullName) => Entity.GetAttributes().Any(a => a.AttributeType.FullName == attributeFullName);

    /// <summary>The documentation id, "M:Ns.Type.Method(System.Int32)".</summary>
    public string XmlDocId => ICSharpCode.Decompiler.Documentation.IdStringProvider.GetIdString(Entity);

    public override bool Equals(object obj) => obj is MetadataTypeMember other && other.XmlDocId == XmlDocId && other.Entity.ParentModule?.FullAssemblyName == Entity.ParentModule?.FullAssemblyName;
    public override int GetHashCode() => XmlDocId.GetHashCode();
    public override string ToString() => XmlDocId;

    private class Method : MetadataTypeMember, IMethod { public Method(AssemblyPsiModule m, Ts.IEntity e) : base(m, e) { } }
    private class Constructor : MetadataTypeMember, IConstructor { public Constructor(AssemblyPsiModule m, Ts.IEntity e) : base(m, e) { } }
    private class Accessor : MetadataTypeMember, IAccessor { public Accessor(AssemblyPsiModule m, Ts.IEntity e) : base(m, e) { } }
    private IMethod AccessorOf(Ts.IMethod method) => method == null ? null : (IMethod) Create(myModule, method);

    private class Property : MetadataTypeMember, IProperty
    {
      public Property(AssemblyPsiModule m, Ts.IProperty e) : base(m, e) { }
      public IMethod Getter => AccessorOf(((Ts.IProperty) Entity).Getter);
      public IMethod Setter => AccessorOf(((Ts.IProperty) Entity).Setter);
    }

    private class Event : MetadataTypeMember, IEvent
    {
      public Event(AssemblyPsiModule m, Ts.IEvent e) : base(m, e) { }
      public IMethod Adder => AccessorOf(((Ts.IEvent) Entity).AddAccessor);
      public IMethod Remover => AccessorOf(((Ts.IEvent) Entity).RemoveAccessor);
      public IMethod Raiser => AccessorOf(((Ts.IEvent) Entity).InvokeAccessor);
    }
    private class Field : MetadataTypeMember, IField { public Field(AssemblyPsiModule m, Ts.IEntity e) : base(m, e) { } }
  }
}
