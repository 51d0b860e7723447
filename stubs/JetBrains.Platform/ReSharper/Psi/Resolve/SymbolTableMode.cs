// Stand-in for the platform's symbol table modes.
namespace JetBrains.ReSharper.Psi.Resolve
{
  public enum SymbolTableMode
  {
    FULL,
    TYPE_AND_NAMESPACES
  }
}
