// Stand-in for the platform's symbol table: the names of the members it holds.
using System.Collections.Generic;
using JetBrains.Annotations;

namespace JetBrains.ReSharper.Psi.Resolve
{
  public interface ISymbolTable
  {
    [NotNull] IEnumerable<string> Names();
  }
}
