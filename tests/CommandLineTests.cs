using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using JetBrains.Application.Hosting;
using JetBrains.DotPeek.Utils;
using JetBrains.DotPeek.CommandLine;
using JetBrains.Util;
using Xunit;

namespace JetBrains.DotPeek.Tests
{
  [Collection("In-process host")]
  public class CommandLineTests
  {
    /// <summary>
    /// The files that the Assembly Explorer (its manager needs WPF) opens from the command line, keys and missing files left out, with
    /// those that a later instance hands to the first one as the program's entry joins them, a relative path taken in the later one's folder.
    /// </summary>
    [Fact]
    public void FilesOfTheCommandLineAndOfALaterInstanceAreOpened()
    {
      var atStart = ProgramRun.ExePath;
      var later = Path.GetFileName(typeof(CommandLineTests).Assembly.Location);
      var name = "dp-test-" + Guid.NewGuid().ToString("N");
      var commandLine = ProductCommandLine.FromProcess();
      var before = commandLine.Parameters.Count;
      foreach (var argument in new[] { atStart, "missing.dll", "/clear" })
        commandLine.Parameters.Add(CommandLineParameter.Parse(argument));
      SingleInstanceController first = null;
      string[] files = null;
      try
      {
        AssemblyExplorerTests.InSolution(solution => files = solution.GetComponent<DotPeekCommandLine>().FilesToOpen.Skip(1).Select(f => f.FullPath).ToArray(), () =>
        {
          if (first == null)
          {
            first = new SingleInstanceController(name);
            first.ArgumentsReceived += (s, e) => typeof(Mainframe).GetMethod("AddArguments", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { commandLine, e });
            first.ListenForArgumentsFromSuccessiveInstances();
            new Thread(() =>
            {
              using (var second = new SingleInstanceController(name))
                for (var i = 0; i < 20 && !second.PassArgumentsToFirstInstance(new[] { later, "missing.dll" }); i++) Thread.Sleep(100);
            }).Start();
          }
          return commandLine.Parameters.Count > before + 3;
        });
      }
      finally
      {
        first?.Dispose();
        foreach (var parameter in commandLine.Parameters.Skip(before).ToList()) commandLine.Parameters.Remove(parameter);
      }
      Assert.Equal(new[] { atStart, Path.Combine(Environment.CurrentDirectory, later) }, files);
    }
  }
}
