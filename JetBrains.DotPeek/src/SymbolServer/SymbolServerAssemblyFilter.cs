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
    OnlyAssemblyExplorer,

    // The names that the symbol server's manager and status-bar indicator give the same choices.
    AllAssemblies = All,
    AllAssembliesExceptFramework = ExceptFramework,
    AllAssembliesExceptGac = ExceptGac,
    AllAssembliesExceptNuGetCache = ExceptNuGetCache,
    AllAssembliesOpenedInExplorer = OnlyAssemblyExplorer,

    // The names that the options page gives them.
    AllExceptDotNetFramework = ExceptFramework,
    AllExceptGac = ExceptGac,
    AllExceptNuGetCache = ExceptNuGetCache,
    OpenedAssemblies = OnlyAssemblyExplorer,

    // The names that the status-bar indicator's and the manager's later copies give them.
    AllExceptDotNetFrameworkAssemblies = ExceptFramework,
    AllExceptGACAssemblies = ExceptGac,
    AllExceptNuGetPackagesCacheAssemblies = ExceptNuGetCache,
    AssembliesOpenedInTheAssemblyExplorer = OnlyAssemblyExplorer,

    // The names that the options page's other copy gives them.
    NonFramework = ExceptFramework,
    NonGac = ExceptGac,
    NonNugetCache = ExceptNuGetCache,
    AssemblyExplorer = OnlyAssemblyExplorer
  }
}
