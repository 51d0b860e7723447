using System;
using System.Linq;
using JetBrains.Application.Hosting;
using JetBrains.Platform.Test.Integration.FrameworkCommon.Server;
using JetBrains.Util;
using Xunit;
using Shell = JetBrains.ReSharper.Resources.Shell.Shell;

namespace JetBrains.DotPeek.Tests
{
  /// <summary>
  /// The integration-tests server as the program makes it. Without a display the server's constructor stops at the
  /// parent-process watchdog (a Windows Forms timer); under one, the server is made and runs tests, asked in this process
  /// (Mono can't open the runner's channel: it lacks WPF's dispatcher synchronization context).
  /// </summary>
  [Collection("In-process host")]
  public class IntegrationTestsServerTests
  {
    public int Answer() => 42;

    public void Fails() => throw new InvalidOperationException("The test's own failure.");

    /// <summary>The server runs a named method of a test class and returns what it returned, or the failure it logged.</summary>
    [Fact, Trait("Needs", "Display")]
    public void ServerRunsANamedTestAndReturnsItsResultOrItsFailure()
    {
      TaskResult failed = null, passed = null;
      var parameters = ProductCommandLine.FromProcess().Parameters;
      parameters.Add(CommandLineParameter.Parse("/IntegrationTestsServerMode"));
      try
      {
        ShellActionsTests.OnMainLoop(() =>
        {
          var server = Shell.Instance.GetComponent<IIntegrationTestsServer>();
          Func<string, TaskResult> run = name =>
          {
            var method = TestMethodInfo.Build(GetType().GetMethod(name));
            return server.RunTest(GetType().Name + "." + name, method.ClassInfo, method, 0, TimeSpan.FromMinutes(1));
          };
          failed = run(nameof(Fails));
          passed = run(nameof(Answer));
        });
      }
      finally
      {
        parameters.Remove(parameters.Last());
      }
      Assert.Contains("The test's own failure.", failed.Exceptions.Single().StackTrace);
      Assert.True(passed.IsSuccessful);
      Assert.Equal(42, passed.Response);
    }
  }
}
