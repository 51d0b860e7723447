using System;
using System.IO;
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

    public int Overloaded(int number) => number;

    public string Overloaded(Exception exception) => exception?.Message;

    /// <summary>An overloaded test method is bound by the runner's arguments: a null or a derived one to the overload it fits.</summary>
    [Fact]
    public void AnOverloadedTestMethodIsBoundToTheOverloadThatItsArgumentsFit()
    {
      var directory = FileSystemPath.Parse(Path.GetDirectoryName(GetType().Assembly.Location));
      Func<object, Type> bound = argument => TestMethodInfo.Build(GetType().GetMethod(nameof(Overloaded), new[] { typeof(int) }), new[] { argument })
        .BuildMethodInfo(directory).GetParameters().Single().ParameterType;
      Assert.Equal(typeof(int), bound(7));
      Assert.Equal(typeof(Exception), bound(null));
      Assert.Equal(typeof(Exception), bound(new InvalidOperationException()));
    }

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
