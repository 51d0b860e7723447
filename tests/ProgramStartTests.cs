using System.IO;
using System.Threading;
using Xunit;

namespace JetBrains.DotPeek.Tests
{
  public class ProgramStartTests
  {
    [Fact]
    public void StartComposesTheShellAndKeepsRunning()
    {
      using (var run = new ProgramRun(ProgramRun.NewHome()))
      {
        Assert.True(run.WaitFor("Shell started"), run.Output);
        Assert.Contains("Shell: created JetBrains.DotPeek.DotPeekShellStartup", run.Output);
        Assert.Contains("Shell: created JetBrains.DotPeek.DotPeekConfiguration", run.Output);
        Assert.DoesNotContain("|E|", run.Output);
        Thread.Sleep(1000);
        Assert.False(run.HasExited, run.Output);
      }
    }

    [Fact]
    public void SolutionFolderGivesItsSolutionFileWrittenThenOpened()
    {
      var home = ProgramRun.NewHome();
      Directory.CreateDirectory(Path.Combine(home, "Work"));
      using (var run = new ProgramRun(home, "/solution=Work"))
      {
        var solution = Path.Combine(home, "Work", "Work.dotPeek.sln");
        Assert.True(run.WaitFor("Solution opened: " + solution), run.Output);
        Assert.Contains("Microsoft Visual Studio Solution File, Format Version 11.00", File.ReadAllText(solution));
      }
    }

    [Fact]
    public void ExistingSolutionFileIsOpenedAsItIs()
    {
      var home = ProgramRun.NewHome();
      var solution = Path.Combine(home, "Mine.sln");
      File.WriteAllText(solution, "mine");
      using (var run = new ProgramRun(home, "/solution=" + solution))
      {
        Assert.True(run.WaitFor("Solution opened: " + solution), run.Output);
        Assert.Equal("mine", File.ReadAllText(solution));
      }
    }

    [Fact]
    public void MissingFolderFallsBackToTheDefaultSolutionThatConfigurationWrites()
    {
      using (var run = new ProgramRun(ProgramRun.NewHome(), "/solution=NoSuchFolder"))
      {
        var solution = Path.Combine(run.SettingsFolder, "Default.sln");
        Assert.True(run.WaitFor("Solution opened: " + solution), run.Output);
        Assert.Contains("does not exist. Fall back to the default solution.", run.Output);
        Assert.True(File.Exists(solution));
      }
    }
  }
}
