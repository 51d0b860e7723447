/*
 * Resolves a textual code pointer to a declared element. A pointer is an XML documentation ID,
 * optionally preceded by a module and '!'. Parsing splits the two, and the module part is resolved
 * to a PSI module by file path or by assembly name. XMLDocUtil.ResolveId then looks the ID up
 * through the solution's PSI services, scoped to that module when one was found.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using JetBrains.Metadata.Utils;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.Model2.Assemblies.Impl;
using JetBrains.ProjectModel.Model2.Assemblies.Interfaces;
using JetBrains.ReSharper.Psi;
using JetBrains.ReSharper.Psi.Modules;
using JetBrains.ReSharper.Psi.Util;
using JetBrains.Util;
using JetBrains.Util.Dotnet.TargetFrameworkIds;

namespace JetBrains.DotPeek.Utils
{
  public static class CodePointerUtil
  {
    [CanBeNull]
    public static IDeclaredElement GetDeclaredElementByPointer([NotNull] ISolution solution, [NotNull] string pointer, [NotNull] Func<FileSystemPath, IAssemblyFile> assemblyLoader)
    {
      // Whitespace is trimmed first so it does not end up in the module name or the ID.
      PointerData pointerData = ParsePointer(pointer.Trim());
      if (pointerData == null || pointerData.XmlDocId.IsEmpty())
        return null;

      IPsiModule module = null;
      if (!pointerData.Module.IsEmpty())
        module = ResolveAndLoadModule(solution, pointerData.Module, assemblyLoader);

      return XMLDocUtil.ResolveId(solution.GetPsiServices(), pointerData.XmlDocId, module, true);
    }

    [NotNull]
    private static PointerData ParsePointer([NotNull] string pointer)
    {
      PointerData pointerData;
      int indexOfExclamation = pointer.IndexOf('!');
      // No '!' (index -1) or one at index 0 leaves the whole string as the ID; "Lib!Foo.Bar"
      // splits into module "Lib" and ID "Foo.Bar".
      if (indexOfExclamation <= 0)
      {
        pointerData = new PointerData
        {
          XmlDocId = pointer
        };
      }
      else
      {
        pointerData = new PointerData
        {
          Module = pointer.Substring(0, indexOfExclamation),
          XmlDocId = pointer.Substring(indexOfExclamation + 1)
        };
      }

      // IDs without a kind prefix are taken as types: "Foo.Bar" becomes "T:Foo.Bar" while
      // "M:Foo.Bar" is kept. IDs of two characters or fewer are left unchanged.
      if (pointerData.XmlDocId.Length > 2 && pointerData.XmlDocId[1] != ':') 
        pointerData.XmlDocId = "T:" + pointerData.XmlDocId;
      return pointerData;
    }

    [CanBeNull]
    public static IPsiModule ResolveAndLoadModule([NotNull] ISolution solution, [NotNull] string module, [NotNull] Func<FileSystemPath, IAssemblyFile> assemblyLoader)
    {
      var psiServices = solution.GetPsiServices();

      FileSystemPath moduleAsLocation = FileSystemPath.TryParse(module);
      if (moduleAsLocation != null && moduleAsLocation.IsAbsolute && moduleAsLocation.ExistsFile)
      {
        // An assembly already in the solution's AssemblyCollection is reused, and only otherwise
        // is the caller's loader invoked. If that yields null, the string is next tried as an
        // assembly name.
        IAssemblyFile loadedModule = (solution.GetComponent<AssemblyCollection>().GetFileByLocation(moduleAsLocation.ToVirtualFileSystemPath()) ?? assemblyLoader(moduleAsLocation));
        if (loadedModule != null)
          return psiServices.Modules.GetPrimaryPsiModule(loadedModule.Assembly, TargetFrameworkId.Default);
      }

      AssemblyNameInfo moduleAsAssemblyName = AssemblyNameInfo.TryParse(module);
      if (moduleAsAssemblyName != null)
      {
        IReadOnlyCollection<IAssembly> assemblies = solution.GetAllAssemblies();
        AssemblyNameInfo[] availableModules = assemblies.Select(x => x.AssemblyName).ToArray();
        int chosenModuleIndex;
        moduleAsAssemblyName.ChooseAssemblyName(availableModules, out chosenModuleIndex);

        // The index refers to availableModules, built from assemblies in enumeration order, so
        // Skip(index).First() picks the matching assembly; a negative index falls through to
        // return null.
        if (chosenModuleIndex >= 0)
          return psiServices.Modules.GetPrimaryPsiModule(assemblies.Skip(chosenModuleIndex).First(), TargetFrameworkId.Default);
      }

      return null;
    }

    private class PointerData
    {
      public string Module { get; set; }
      public string XmlDocId { get; set; }
    }
  }
}
