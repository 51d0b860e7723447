// Stand-in for the platform's type: its constructors, members and direct super types.
using System.Collections.Generic;
using JetBrains.Annotations;
using JetBrains.ReSharper.Psi.Resolve;

namespace JetBrains.ReSharper.Psi
{
  public interface ITypeElement : ITypeMember
  {
    /// <summary>The full name in reflection notation, e.g. "Ns.Outer+Inner`1".</summary>
    [NotNull] string ClrName { get; }

    [NotNull] IEnumerable<IConstructor> Constructors { get; }

    [NotNull] IEnumerable<ITypeMember> GetMembers();

    [NotNull] ISymbolTable GetOwnMembersSymbolTable(SymbolTableMode mode);

    [NotNull] IList<IDeclaredType> GetSuperTypes();

    [NotNull] INamespace GetContainingNamespace();
  }
}
