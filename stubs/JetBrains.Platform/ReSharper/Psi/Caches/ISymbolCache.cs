// Stand-in for the platform's symbol cache of the code model.
using JetBrains.Annotations;

namespace JetBrains.ReSharper.Psi.Caches
{
  public interface ISymbolCache
  {
    [NotNull] ISymbolScope GetSymbolScope(LibrarySymbolScope libraryScope, bool caseSensitive);

    /// <summary>The scope of one module; the stand-in does not follow its references.</summary>
    [NotNull] ISymbolScope GetSymbolScope([NotNull] IPsiModule module, bool withReferences, bool caseSensitive);
  }
}
