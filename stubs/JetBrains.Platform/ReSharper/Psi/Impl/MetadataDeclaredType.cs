// Stand-in for the platform's declared type, over a type of the decompiler's type system.
using Ts = ICSharpCode.Decompiler.TypeSystem;

namespace JetBrains.ReSharper.Psi.Impl
{
  public class MetadataDeclaredType : IDeclaredType
  {
    private readonly AssemblyPsiModule myModule;
    private readonly Ts.IType myType;

    public MetadataDeclaredType(AssemblyPsiModule module, Ts.IType type)
    {
      myModule = module;
      myType = type;
    }

    /// <summary>Null when the assembly that defines the type was not found.</summary>
    public ITypeElement GetTypeElement()
    {
      var definition = myType.GetDefinition();
      return definition == null ? null : myModule.Wrap(definition);
    }

    public override string ToString() => myType.ReflectionName;
  }
}
