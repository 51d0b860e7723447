/*
 * Turns a textual code reference into a declared element. The reference is an optional module,
 * then '!', then an XML documentation ID. ParsePointer splits the string into these two parts.
 * ResolveAndLoadModule maps the module part to a PSI module, first as an existing file path and
 * then by matching an assembly name against the solution's assemblies. GetDeclaredElementByPointer
 * then resolves the ID, passing a null module when none is given or none matches.
 */
#region

using System;
using System.Linq;
using JetBrains.Annotations;
using JetBrains.DataFlow;
using JetBrains.Metadata.Utils;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.Model2.Assemblies.Impl;
using JetBrains.ProjectModel.Model2.Assemblies.Interfaces;
using JetBrains.ReSharper.Psi;
using JetBrains.ReSharper.Psi.Modules;
using JetBrains.ReSharper.Psi.Util;
using JetBrains.Util;
using JetBrains.Util.Dotnet.TargetFrameworkIds;

#endregion

namespace JetBrains.DotPeek.Utils
{
  public static class CodePointerUtil
  {
    private static PointerData ParsePointer(string pointer)
    {
      // http://msdn.microsoft.com/en-us/library/fets5359.aspx

      PointerData data;

      var i = pointer.IndexOf('!');

      // Both no '!' and a '!' at position 0 count as having no module, so in the second case the
      // whole string, '!' included, becomes the ID.
      if (i <= 0) // optional module
        data = new PointerData
        {
          XmlDocId = pointer
        };
      else
        data = new PointerData
        {
          Module = pointer.Substring(0, i),
          XmlDocId = pointer.Substring(i + 1)
        };


      // optional member kind prefix
      if (data.XmlDocId.Length > 2 && data.XmlDocId[1] != ':')
        data.XmlDocId = "T:" + data.XmlDocId;

      return data;
    }

    public static IPsiModule ResolveAndLoadModule(ISolution solution, string module,
      Func<FileSystemPath, IAssemblyFile> assemblyLoader)
    {
      var psiServices = solution.GetPsiServices();

      var path = FileSystemPath.TryParse(module);
      // A file path is tried first; if the collection doesn't know the file, the caller's loader
      // is asked, and a null from it falls through to name matching.
      if (path != null && path.IsAbsolute && path.ExistsFile)
      {
        var assemblyCollection = solution.GetComponent<AssemblyCollection>();
        var assemblyFile = assemblyCollection.GetFileByLocation(path) ?? assemblyLoader(path);
        if (assemblyFile != null)
          return psiServices.Modules.GetPrimaryPsiModule(assemblyFile.Assembly, TargetFrameworkId.Default);
      }

      var assemblyNameInfo = AssemblyNameInfo.TryParse(module);
      if (assemblyNameInfo != null)
      {
        var assemblies = solution.GetAllAssemblies();
        var assemblyNames = assemblies.Select(x => x.AssemblyName).ToArray();
        int index;
        // A negative index means no match; assemblyNames was built from assemblies in the same
        // order, so a match indexes assemblies directly.
        assemblyNameInfo.ChooseAssemblyName(assemblyNames, out index);
        if (index >= 0)
          return psiServices.Modules.GetPrimaryPsiModule(assemblies[index], TargetFrameworkId.Default);
      }

      return null;
    }

    [CanBeNull]
    public static IDeclaredElement GetDeclaredElementByPointer(ISolution solution, string pointer,
      Func<FileSystemPath, IAssemblyFile> assemblyLoader)
    {
      // Surrounding whitespace is trimmed before parsing, and a null pointer throws here.
      var data = ParsePointer(pointer.Trim());
      if (data == null || data.XmlDocId.IsEmpty())
        return null;

      IPsiModule psiModule = null;
      if (!data.Module.IsEmpty())
        psiModule = ResolveAndLoadModule(solution, data.Module, assemblyLoader);

      return XMLDocUtil.ResolveId(solution.GetPsiServices(), data.XmlDocId, psiModule, true);
    }

    private class PointerData
    {
      public string Module { get; set; }
      public string XmlDocId { get; set; }
    }
  }
}
