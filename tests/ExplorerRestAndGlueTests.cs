using System.IO;
using JetBrains.DotPeek.AssemblyExplorer.Content;
using JetBrains.DotPeek.ReSharper;
using JetBrains.ProjectModel.Model2.Assemblies.Impl;
using JetBrains.ReSharper.Psi;
using JetBrains.ReSharper.Psi.Impl;
using JetBrains.Util;
using Xunit;

namespace JetBrains.DotPeek.Tests
{
  public class ExplorerRestAndGlueTests
  {
    /// <summary>The Win32 resources of the program's own assembly are listed: its version information (type 16) with its
    /// languages below.</summary>
    [Fact]
    public void Win32ResourcesOfARealAssemblyAreListed()
    {
      var entries = AssemblyResourcesUtil.GetWin32Resources(new MetadataAssembly(null, FileSystemPath.Parse(ProgramRun.ExePath)));
      Assert.Contains(entries, e => e.Id == 16 && e.Directory != null && e.Directory.Entries.Length > 0);
    }
  
    /// <summary>The IL viewer's model writes the IL of a real method into the file that the viewer shows.</summary>
    [Fact]
    public void IlViewerModelWritesTheIlOfARealMethod()
    {
      var module = (AssemblyPsiModule) new MetadataAssembly(null, FileSystemPath.Parse(ProgramRun.ExePath)).PsiModule;
      var method = (ICompiledElement) module.FindByXmlDocId("M:JetBrains.DotPeek.AssemblyExplorer.Content.AssemblyResourcesUtil.GetWin32DirectoryChildren(JetBrains.Metadata.Utils.PE.Directories.ResourceDirectory)");
      var il = File.ReadAllText(new DotPeekIlViewerModel(null, null, null, null, null, null, null).ShowIl(method).FullPath);
      Assert.Contains(".method public hidebysig static", il);
      Assert.Contains("ldarg.0", il);
      Assert.Contains("get_Entries", il);
    }
  }
}
