namespace JetBrains.DotPeek.SymbolServer
{
  /// <summary>
  /// Selects which assemblies symbol-server lookup covers.
  /// </summary>
  public enum SymbolServerAssemblyFilter
  {
    All,
    ExceptFramework,
    ExceptGac,
    ExceptNuGetCache,
    OnlyAssemblyExplorer
  }
}
