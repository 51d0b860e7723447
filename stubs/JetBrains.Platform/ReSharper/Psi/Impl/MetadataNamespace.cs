// Stand-in for the platform's namespace of a module, over the decompiler's namespace.
using System.Collections.Generic;
using System.Linq;
using JetBrains.ProjectModel;
using JetBrains.ReSharper.Psi.Caches;
using Ts = ICSharpCode.Decompiler.TypeSystem;

namespace JetBrains.ReSharper.Psi.Impl
{
  public class MetadataNamespace : INamespace
  {
    private readonly AssemblyPsiModule myModule;
    private readonly Ts.INamespace myNamespace;

    public MetadataNamespace(AssemblyPsiModule module, Ts.INamespace ns)
    {
      myModule = module;
      myNamespace = ns;
    }

    public string ShortName => myNamespace.Name;
    public string QualifiedName => myNamespace.FullName;
    public bool IsValid() => true;
    public IPsiServices GetPsiServices() => GetSolution().GetPsiServices();
    public ISolution GetSolution() => myModule.ContainingAssembly.GetFiles()[0].GetSolution();

    /// <summary>The types of the namespace; the module's own pseudo-type (&lt;Module&gt;, the first type row, holder of global members) is no type of it.</summary>
    private IEnumerable<ITypeElement> Types => myNamespace.Types.Where(t => System.Reflection.Metadata.Ecma335.MetadataTokens.GetRowNumber(t.MetadataToken) != 1).Select(myModule.Wrap);

    public IEnumerable<ITypeElement> GetNestedTypeElements(IDeclarationsCache cache) => Types;

    public IList<ITypeElement> GetNestedTypeElements(ISymbolScope scope) => ((SymbolCache.Scope) scope).GetNestedTypeElements(this);

    public IPsiModule Module => myModule;
    public ITypeElement GetContainingType() => null;

    public IEnumerable<INamespace> GetNestedNamespaces(IDeclarationsCache cache)
      => myNamespace.ChildNamespaces.Select(n => (INamespace) new MetadataNamespace(myModule, n));

    public IEnumerable<INamespace> GetNestedNamespaces(ISymbolScope scope) => GetNestedNamespaces((IDeclarationsCache) null);

    /// <summary>One element across the modules that declare it, as in the platform: equal by its qualified name.</summary>
    public override bool Equals(object obj) => obj is MetadataNamespace other && other.QualifiedName == QualifiedName;
    public override int GetHashCode() => QualifiedName.GetHashCode();
    public override string ToString() => "namespace " + QualifiedName;
  }
}
