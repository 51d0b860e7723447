// Stand-in for the platform's host engine: composes the shell of the program's assemblies and runs its main loop until shutdown is requested.
using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using JetBrains.Application.Components;
using JetBrains.Application.Environment.Components;
using JetBrains.Application.Environment.HostParameters;
using JetBrains.Application.I18n;
using JetBrains.Application.Parts;
using JetBrains.Application.Threading;
using JetBrains.Application.Hosting;
using JetBrains.DataFlow;
using JetBrains.Util;
using JetBrains.Util.Logging;

namespace JetBrains.Application.Environment.HostParameters
{
  public interface IJetHostMixin { }

  public enum HostInitLevels { Earliest = -100000, Default = 0, Latest = 100000 }

  /// <summary>Runs when the host starts, before the shell is composed, in the order of Priority.</summary>
  public interface IInitAppHostMixin : IJetHostMixin
  {
    void InitHost([NotNull] Lifetime lifetime);
    HostInitLevels Priority { get; }
  }
}

namespace JetBrains.Application.Environment
{
  public static class JetHostItems
  {
    /// <summary>The items of a host that has none yet.</summary>
    public class Empty
    {
      [NotNull] public IEnumerable<IJetHostMixin> Items => Enumerable.Empty<IJetHostMixin>();
    }
  }

  public static class JetHost
  {
    [NotNull] public static JetHostItems.Empty New => new JetHostItems.Empty();
  }

  public static class WindowsApplicationHost
  {
    public static class Sets
    {
      [NotNull] public static readonly IJetHostMixin[] WindowsApplicationCommonSet = new IJetHostMixin[0];
    }
  }

  public class Execution
  {
    public Execution([NotNull] IReadOnlyList<ComponentFailure> failures) { Failures = failures; }

    [NotNull] public IReadOnlyList<ComponentFailure> Failures { get; }

    /// <summary>A component that failed for another reason than a missing WPF is an error.</summary>
    public bool IsWithErrors() => Failures.Any(f => !f.ForWantOfWpf);
  }

  public class Engine
  {
    private readonly IJetHostMixin[] myItems;

    public Engine([NotNull] IEnumerable<IJetHostMixin> items) { myItems = items.ToArray(); }

    /// <summary>The host that is running now, if any.</summary>
    [CanBeNull] public static Engine Current { get; private set; }

    [CanBeNull] public ComponentContainer ShellContainer { get; private set; }

    /// <summary>Composes the shell, runs the main loop on this thread until shutdown is requested, then ends the shell.</summary>
    [NotNull]
    public Execution CreateAndRun()
    {
      var definition = Lifetimes.Define(Lifetime.Eternal, "Engine");
      var locks = new ShellLocks();
      try
      {
        foreach (var mixin in myItems.OfType<IInitAppHostMixin>().OrderBy(m => (int) m.Priority))
          mixin.InitHost(definition.Lifetime);

        // The resource tables are read through the culture context, for the host's life.
        CultureContextComponent.Instance.Value = new CultureContext();
        definition.Lifetime.AddAction(() => CultureContextComponent.Instance.Value = null);
        var catalog = new PartCatalog(PartCatalog.LoadProgramAssemblies());
        var shell = new ComponentContainer(definition.Lifetime, "Shell");
        shell.RegisterInstance(locks);
        shell.RegisterInstance(ProductCommandLine.FromProcess());
        shell.RegisterInstance(new ApplicationShutdownRequests(locks));
        shell.RegisterInstance(catalog);
        shell.RegisterInstance(new InitializationStrategy(locks));
        catalog.ActivateZones(shell);
        catalog.RegisterParts(shell, PartScope.Shell);
        ShellContainer = shell;
        Current = this;
        if (WpfHost.Loads) WpfHost.CreateApplication();
        shell.Compose();
        Logger.LogMessage(LoggingLevel.INFO, "Shell started: {0} components, {1} not created ({2} for want of WPF)",
          shell.CreatedCount, shell.Failures.Count, shell.Failures.Count(f => f.ForWantOfWpf));
        locks.Run();
        Logger.LogMessage(LoggingLevel.INFO, "Shutting down");
        return new Execution(shell.Failures);
      }
      finally
      {
        definition.Terminate();
        Current = null;
      }
    }

    private class InitializationStrategy : IInitializationStrategy
    {
      private readonly IShellLocks myLocks;
      public InitializationStrategy(IShellLocks locks) { myLocks = locks; }

      /// <summary>The shell is composed before the main loop runs what is queued.</summary>
      public void Wait(Action action, Lifetime lifetime, string id) => myLocks.Queue(lifetime, id, action);
    }
  }

  public static class EngineEx
  {
    /// <summary>The parts come from the assemblies in the program's folder.</summary>
    [NotNull] public static Engine OnBuildTimeSerializedDataInExeResourcesOnScatteredPackages([NotNull] this Engine engine) => engine;

    /// <summary>There is no splash screen in this stand-in.</summary>
    [NotNull] public static unsafe Engine WithExternalSplashScreen([NotNull] this Engine engine, [CanBeNull] void* hwndSplashScreen) => engine;
  }

  /// <summary>Asking for shutdown ends the host's main loop.</summary>
  public class ApplicationShutdownRequests
  {
    private readonly ShellLocks myLocks;

    public ApplicationShutdownRequests([NotNull] ShellLocks locks) { myLocks = locks; }

    public bool IsShutdownRequested { get; private set; }

    public enum ShutdownErrorStatus { Success }

    /// <summary>The stand-in ends with the same status in every case.</summary>
    public void ShutdownRequested(ShutdownErrorStatus status) => ShutdownRequested();

    public void ShutdownRequested()
    {
      IsShutdownRequested = true;
      Logger.LogMessage(LoggingLevel.INFO, "Shutdown requested");
      myLocks.Stop();
    }
  }
}
