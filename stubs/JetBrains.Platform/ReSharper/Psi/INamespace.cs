// Stand-in for the platform's namespace: its types and nested namespaces as the declarations cache of a module sees them.
using System.Collections.Generic;
using JetBrains.Annotations;
using JetBrains.ReSharper.Psi.Caches;

namespace JetBrains.ReSharper.Psi
{
  public interface INamespace : IClrDeclaredElement
  {
    /// <summary>Empty for the global namespace.</summary>
    [NotNull] string QualifiedName { get; }

    [NotNull] IEnumerable<ITypeElement> GetNestedTypeElements([NotNull] IDeclarationsCache cache);

    /// <summary>The types of the namespace, as a goto search's symbol scope sees them.</summary>
    [NotNull] IList<ITypeElement> GetNestedTypeElements([NotNull] ISymbolScope scope);

    [NotNull] IEnumerable<INamespace> GetNestedNamespaces([NotNull] IDeclarationsCache cache);

    [NotNull] IEnumerable<INamespace> GetNestedNamespaces([NotNull] ISymbolScope scope);
  }
}
