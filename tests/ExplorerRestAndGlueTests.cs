using JetBrains.DotPeek.AssemblyExplorer.Content;
using JetBrains.ProjectModel.Model2.Assemblies.Impl;
using JetBrains.Util;
using Xunit;

namespace JetBrains.DotPeek.Tests
{
  public class ExplorerRestAndGlueTests
  {
    /// <summary>The Win32 resources of the program's own assembly, as the solution holds it, are listed: its version information
    /// (type 16) with its languages below.</summary>
    [Fact]
    public void Win32ResourcesOfARealAssemblyAreListed()
    {
      AssemblyExplorerTests.InSolution(solution =>
      {
        using (var cookie = solution.GetComponent<AssemblyCollection>().AddRef(FileSystemPath.Parse(ProgramRun.ExePath), "Test"))
          Assert.Contains(AssemblyResourcesUtil.GetWin32Resources(cookie.AssemblyFile), e => e.Id == 16 && e.Directory != null && e.Directory.Entries.Length > 0);
      });
    }
  }
}
