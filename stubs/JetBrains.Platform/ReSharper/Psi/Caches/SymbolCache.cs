// Stand-in for the platform's symbol cache of the code model: the scopes are read from the modules' metadata when asked.
using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.ProjectModel;
using JetBrains.ReSharper.Psi.Impl;
using JetBrains.ReSharper.Psi.Modules;

namespace JetBrains.ReSharper.Psi.Caches
{
  [SolutionComponent]
  public class SymbolCache : ISymbolCache
  {
    private readonly IPsiModules myModules;

    public SymbolCache(IPsiModules modules)
    {
      myModules = modules;
    }

    /// <summary>Every module here is an assembly, a library: a scope narrower than FULL holds the projects' own modules, of which there are none.</summary>
    public ISymbolScope GetSymbolScope(LibrarySymbolScope libraryScope, bool caseSensitive)
      => new Scope(libraryScope == LibrarySymbolScope.FULL ? myModules.GetModules().OfType<AssemblyPsiModule>().ToList() : new List<AssemblyPsiModule>(),
        caseSensitive ? StringComparer.Ordinal : StringComparer.OrdinalIgnoreCase);

    public ISymbolScope GetSymbolScope(IPsiModule module, bool withReferences, bool caseSensitive)
      => new Scope(module is AssemblyPsiModule one ? new List<AssemblyPsiModule> { one } : new List<AssemblyPsiModule>(),
        caseSensitive ? StringComparer.Ordinal : StringComparer.OrdinalIgnoreCase);

    internal class Scope : ISymbolScope
    {
      private readonly List<AssemblyPsiModule> myScopeModules;
      private readonly StringComparer myComparer;

      public Scope(List<AssemblyPsiModule> modules, StringComparer comparer)
      {
        myScopeModules = modules;
        myComparer = comparer;
      }

      private IEnumerable<ITypeElement> Types => myScopeModules.SelectMany(m => m.TypeSystem.MainModule.TypeDefinitions.Select(m.Wrap));

      private IEnumerable<INamespace> ModuleNamespaces => myScopeModules.SelectMany(m => AllNamespaces(m.GlobalNamespace, m));

      /// <summary>One element for each qualified name, whichever modules declare it, as in the platform.</summary>
      private IEnumerable<INamespace> Namespaces => ModuleNamespaces.Where(n => n.QualifiedName.Length > 0).Distinct();

      /// <summary>The types of the namespace in each module of the scope.</summary>
      internal IList<ITypeElement> GetNestedTypeElements(INamespace ns)
        => ModuleNamespaces.Where(n => n.Equals(ns)).SelectMany(n => n.GetNestedTypeElements((IDeclarationsCache) null)).ToList();

      private static IEnumerable<INamespace> AllNamespaces(INamespace ns, AssemblyPsiModule module)
        => new[] { ns }.Concat(ns.GetNestedNamespaces(module).SelectMany(child => AllNamespaces(child, module)));

      /// <summary>The global namespace of the scope's one module; its nested namespaces are that module's.</summary>
      public INamespace GlobalNamespace => myScopeModules.Count == 1 ? myScopeModules[0].GlobalNamespace
        : throw new NotSupportedException("The global namespace of a scope of " + myScopeModules.Count + " modules");

      public IEnumerable<string> GetAllShortNames() => Types.Select(t => t.ShortName).Concat(Namespaces.Select(n => n.ShortName)).Distinct(myComparer);

      public IEnumerable<string> GetAllTypeMemberNames() => Types.SelectMany(t => t.GetMembers()).Where(m => !(m is ITypeElement)).Select(m => m.ShortName).Distinct(myComparer);

      public IEnumerable<IClrDeclaredElement> GetElementsByShortName(string shortName)
        => Types.Where(t => myComparer.Equals(t.ShortName, shortName)).Cast<IClrDeclaredElement>()
          .Concat(Namespaces.Where(n => myComparer.Equals(n.ShortName, shortName)).OfType<IClrDeclaredElement>());

      public IEnumerable<IClrDeclaredElement> GetTypeMembersByShortName(string shortName)
        => Types.SelectMany(t => t.GetMembers()).Where(m => !(m is ITypeElement) && myComparer.Equals(m.ShortName, shortName));
    }
  }
}
