// Stand-in for the platform's choice of which libraries a symbol scope holds.
namespace JetBrains.ReSharper.Psi.Caches
{
  public enum LibrarySymbolScope
  {
    /// <summary>The solution's own code only.</summary>
    NONE,
    /// <summary>The solution's own code and the libraries it references.</summary>
    REFERENCED,
    /// <summary>Every module of the solution.</summary>
    FULL
  }
}
