// Stand-in for the platform's symbol scope: the names and elements of a set of modules, as goto searches read them.
using System.Collections.Generic;
using JetBrains.Annotations;

namespace JetBrains.ReSharper.Psi.Caches
{
  public interface ISymbolScope
  {
    [NotNull] INamespace GlobalNamespace { get; }

    /// <summary>The short names of the types and namespaces.</summary>
    [NotNull] IEnumerable<string> GetAllShortNames();

    /// <summary>The short names of the members of the types.</summary>
    [NotNull] IEnumerable<string> GetAllTypeMemberNames();

    /// <summary>The types and namespaces of the name.</summary>
    [NotNull] IEnumerable<IClrDeclaredElement> GetElementsByShortName([NotNull] string shortName);

    /// <summary>The members of the types that have the name.</summary>
    [NotNull] IEnumerable<IClrDeclaredElement> GetTypeMembersByShortName([NotNull] string shortName);
  }
}
