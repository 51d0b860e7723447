using System;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using JetBrains.Application;
using JetBrains.Application.Components;
using JetBrains.Application.Interop.NativeHook;
using JetBrains.Application.PerformanceTracking;
using JetBrains.Application.Settings;
using JetBrains.Application.Threading;
using JetBrains.DataFlow;
using Server = JetBrains.IntegrationTestsServer.Server.IntegrationTestsServer;
using JetBrains.Platform.Test.Integration.FrameworkCommon.Server;
using JetBrains.Platform.Test.Integration.FrameworkCommon.Server.Components;
using JetBrains.UI.Application;
using JetBrains.UI.ExceptionReport;
using JetBrains.Util.Logging;
using IgnoreException = NUnit.Framework.IgnoreException;
using Xunit;

namespace JetBrains.DotPeek.Tests
{
  public class IntegrationTestsServerTests
  {
    /// <summary>The test class that the server is asked to run.</summary>
    public class Fixture
    {
      public void Passes() { }

      public void Fails() { throw new InvalidOperationException("The fixture failed."); }

      public void Ignored() { throw new IgnoreException("Not here."); }

      public string Echo() => "";

      public string Echo(string text) => text;
    }

    private class MainWindow : IMainWindow
    {
      public IntPtr Handle => IntPtr.Zero;
    }

    [Fact]
    public void SwitchActivatesTheServerZone()
    {
      using (var run = new ProgramRun(ProgramRun.NewHome(), "/IntegrationTestsServerMode"))
      {
        // Under Mono the program may end soon after the server's constructor: its watchdog timer, left behind, fails in
        // its finalizer for want of an X display. The constructor's first line comes before that.
        Assert.True(run.WaitFor("Integration tests server ctor."), run.Output);
        Assert.DoesNotContain("Zone IInTestServerZone is not active", run.Output);
      }
      using (var run = new ProgramRun(ProgramRun.NewHome()))
      {
        Assert.True(run.WaitFor("Shell started"), run.Output);
        Assert.Contains("Zone IInTestServerZone is not active", run.Output);
        Assert.DoesNotContain("UiaContext", run.Output);
        Assert.DoesNotContain("Integration tests server", run.Output);
      }
    }

    [Fact]
    public void RunTestRunsTheNamedMethodAndReturnsItsOutcome()
    {
      Lifetimes.Using(lifetime =>
      {
        var shell = new ComponentContainer(lifetime, "Shell");
        var locks = new ShellLocks();
        shell.RegisterInstance(locks);
        foreach (var type in new[] { typeof(ShellExceptionReportComponent), typeof(PerformanceTracking), typeof(SettingsStore), typeof(JetBrains.Application.Environment.Components.ProductSettingsLocation) })
          shell.Register(type);
        shell.Compose();
        var window = new MainWindow();
        var hooks = new WindowsHookManager();
        var server = (Server) FormatterServices.GetUninitializedObject(typeof(Server));
        try
        {
          typeof(Server).GetConstructors()[0].Invoke(server, new object[]
            { lifetime, locks, hooks, new HostInfo(), shell, Logger.Interface, shell.GetComponent<ShellExceptionReportComponent>(), shell.GetComponent<ISettingsStore>(), window });
        }
        catch (TargetInvocationException)
        {
          // Under Mono the parent-process watchdog's WinForms timer needs an X display: the constructor stops there and
          // its remaining steps that RunTest needs are taken here, after the timer left behind has failed in its finalizer.
          GC.Collect();
          GC.WaitForPendingFinalizers();
          const BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
          typeof(Server).GetField("myMainWindowDecal", flags).SetValue(server, new MainWindowDecalInTest(lifetime, window, hooks));
          typeof(Server).GetMethod("Init_Exceptions", flags).Invoke(server, new object[] { lifetime, null });
        }

        // As in the program, the runner's calls come on another thread than the one that made the server.
        TaskResult Run(string method, params object[] parameters)
        {
          TaskResult result = null;
          var methodInfo = TestMethodInfo.Build(typeof(Fixture).GetMethod(method, Array.ConvertAll(parameters, p => p.GetType())), parameters);
          var thread = new Thread(() => result = ((IIntegrationTestsServer) server).RunTest("Fixture." + method, TestClassInfo.Build(typeof(Fixture)), methodInfo, 0, TimeSpan.FromMinutes(1)));
          thread.Start();
          thread.Join();
          return result;
        }

        var passed = Run(nameof(Fixture.Passes));
        Assert.True(passed.IsSuccessful, passed.Exceptions?[0].StackTrace);
        var failed = Run(nameof(Fixture.Fails));
        Assert.False(failed.IsSuccessful);
        Assert.Equal("The fixture failed.", failed.Message);
        Assert.Contains("Fixture.Fails", failed.Exceptions[0].StackTrace);
        Assert.Throws<IgnoreException>(() => Run(nameof(Fixture.Ignored)).ThrowIfUnsuccessful());
        // An overloaded name is bound by the runner's parameters, which the method is given; its result is the response.
        Assert.Equal("runner's", Run(nameof(Fixture.Echo), "runner's").Response);
      });
    }
  }
}
