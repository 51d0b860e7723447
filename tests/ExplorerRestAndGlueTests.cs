using System.IO;
using System.Linq;
using System.Reflection.PortableExecutable;
using JetBrains.DotPeek.AssemblyExplorer.Content;
using JetBrains.DotPeek.Features.Resources;
using JetBrains.Metadata.Utils.PE.Directories;
using JetBrains.ReSharper.Feature.Services.Navigation;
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

    /// <summary>Two data entries of one assembly (over its resource table and its metadata, neither of them text) open as two
    /// files, each holding its entry's bytes as they are.</summary>
    [Fact]
    public void EachWin32ResourceOpensAsItsOwnBytes()
    {
      AssemblyExplorerTests.InSolution(solution =>
      {
        using (var cookie = solution.GetComponent<AssemblyCollection>().AddRef(FileSystemPath.Parse(ProgramRun.ExePath), "Test"))
        using (var pe = new PEReader(File.OpenRead(ProgramRun.ExePath)))
        {
          var provider = solution.GetComponent<Win32ResourceNavigationProvider>();
          foreach (var directory in new[] {pe.PEHeaders.PEHeader.ResourceTableDirectory, pe.PEHeaders.CorHeader.MetadataDirectory})
          {
            var data = new Win32ResourceNavigationData(new ResourceDataEntry(directory.RelativeVirtualAddress, directory.Size), cookie.AssemblyFile);
            var point = (WindowsShellNavigationPoint) provider.CreateNavigationPoints(data, new INavigationPoint[0]).Single();
            Assert.Equal(pe.GetSectionData(directory.RelativeVirtualAddress).GetContent(0, directory.Size), File.ReadAllBytes(point.GetPresentationText().Text));
          }
        }
      });
    }
  }
}
