using System;
using System.IO;
using System.Linq;
using System.Threading;
using JetBrains.Application.Hosting;
using JetBrains.DotPeek.Utils;
using Xunit;

namespace JetBrains.DotPeek.Tests
{
  [Collection("In-process host")]
  public class CommandLineTests
  {
    /// <summary>
    /// The program, started at its entry (in this process), takes what a later instance hands it into its command line on its main loop, a
    /// relative path taken in the later instance's folder; the Assembly Explorer's startup (WPF) opens the files from there.
    /// </summary>
    [Fact]
    public void ArgumentsOfALaterInstanceJoinTheCommandLineOfTheFirst()
    {
      var commandLine = ProductCommandLine.FromProcess();
      var before = commandLine.Parameters.Count;
      Thread later = null;
      string[] added = null;
      try
      {
        ShellActionsTests.OnMainLoop(() => added = commandLine.Parameters.Skip(before).Select(p => p.Key + "=" + p.Value).ToArray(), () =>
        {
          // The later instance, as its entry begins: it finds the first one and hands its arguments over.
          if (later == null)
            (later = new Thread(() =>
            {
              using (var second = new SingleInstanceController(typeof(Mainframe).FullName))
                for (var i = 0; i < 20 && !second.PassArgumentsToFirstInstance(new[] { "a.dll", "/select=T:A" }); i++) Thread.Sleep(100);
            })).Start();
          return commandLine.Parameters.Count > before + 1;
        }, () => Mainframe.Main(new string[0]));
      }
      finally
      {
        foreach (var parameter in commandLine.Parameters.Skip(before).ToList()) commandLine.Parameters.Remove(parameter);
      }
      Assert.Equal(new[] { "=" + Path.Combine(Environment.CurrentDirectory, "a.dll"), "select=T:A" }, added);
    }
  }
}
