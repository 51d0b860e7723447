using JetBrains.DotPeek.AssemblyExplorer.Content;
using JetBrains.ProjectModel.Model2.Assemblies.Impl;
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
  }
}
