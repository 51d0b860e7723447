using System;
using System.IO;
using System.Linq;
using System.Reflection;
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
    /// What a later instance hands to the first one joins the first one's command line on its main loop, as the program's entry joins
    /// it, a relative path taken in the later instance's folder; the Assembly Explorer's startup (WPF) opens the files from there.
    /// </summary>
    [Fact]
    public void ArgumentsOfALaterInstanceJoinTheCommandLineOfTheFirst()
    {
      var name = "dp-test-" + Guid.NewGuid().ToString("N");
      var commandLine = ProductCommandLine.FromProcess();
      var before = commandLine.Parameters.Count;
      SingleInstanceController first = null;
      string[] added = null;
      try
      {
        ShellActionsTests.OnMainLoop(() => added = commandLine.Parameters.Skip(before).Select(p => p.Key + "=" + p.Value).ToArray(), () =>
        {
          if (first == null)
          {
            first = new SingleInstanceController(name);
            first.ArgumentsReceived += (s, e) => typeof(Mainframe).GetMethod("AddArguments", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { commandLine, e });
            first.ListenForArgumentsFromSuccessiveInstances();
            new Thread(() =>
            {
              using (var second = new SingleInstanceController(name))
                for (var i = 0; i < 20 && !second.PassArgumentsToFirstInstance(new[] { "a.dll", "/select=T:A" }); i++) Thread.Sleep(100);
            }).Start();
          }
          return commandLine.Parameters.Count > before + 1;
        });
      }
      finally
      {
        first?.Dispose();
        foreach (var parameter in commandLine.Parameters.Skip(before).ToList()) commandLine.Parameters.Remove(parameter);
      }
      Assert.Equal(new[] { "=" + Path.Combine(Environment.CurrentDirectory, "a.dll"), "select=T:A" }, added);
    }
  }
}
