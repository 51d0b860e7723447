// Stand-in for the platform's solution model: opening a solution file creates the solution's components in a child of the shell's container.
using System.Threading.Tasks;
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.Application.Threading;
using JetBrains.Application.Components;
using JetBrains.Application.Parts;
using JetBrains.Application.Catalogs;
using JetBrains.Application.SynchronizationPoint;
using JetBrains.Application.changes;
using JetBrains.ProjectModel.Platforms;
using JetBrains.ProjectModel.Standalone;
using JetBrains.ProjectModel.Tasks;
using JetBrains.DataFlow;
using JetBrains.Util;
using JetBrains.Util.Logging;

namespace JetBrains.ProjectModel
{
  public interface ISolution : IComponentContainer
  {
    [NotNull] FileSystemPath SolutionFilePath { get; }

    [NotNull] string Name { get; }

    [NotNull] Lifetime GetLifetime();

    [NotNull] SolutionLifetimes GetSolutionLifetimes();

    [NotNull] IShellLocks Locks { get; }

    /// <summary>The project of the files opened that belong to no project of the solution.</summary>
    [NotNull] IProject MiscFilesProject { get; }
  }
}

namespace JetBrains.ProjectModel.Impl
{
  public class SolutionImpl : ISolution
  {
    private readonly LifetimeDefinition myLifetime;

    public SolutionImpl([NotNull] LifetimeDefinition lifetime, [NotNull] FileSystemPath path, [NotNull] ComponentContainer shell, [NotNull] IShellLocks locks)
    {
      myLifetime = lifetime;
      SolutionFilePath = path;
      Locks = locks;
      Container = new ComponentContainer(lifetime.Lifetime, "Solution", shell);
      Container.RegisterInstance(this);
    }

    [NotNull] public ComponentContainer Container { get; }
    public FileSystemPath SolutionFilePath { get; }
    public string Name => SolutionFilePath.NameWithoutExtension;
    public IShellLocks Locks { get; }
    public IProject MiscFilesProject { get; } = new ProjectImpl("Miscellaneous Files", SolutionElement.MiscellaneousFilesProjectGuid);
    public Lifetime GetLifetime() => myLifetime.Lifetime;
    public SolutionLifetimes GetSolutionLifetimes() => new SolutionLifetimes(myLifetime.Lifetime);

    public T GetComponent<T>() where T : class => Container.GetComponent<T>();
    public T TryGetComponent<T>() where T : class => Container.TryGetComponent<T>();
    public System.Collections.Generic.IEnumerable<T> GetComponents<T>() where T : class => Container.GetComponents<T>();

    internal void Close() => myLifetime.Terminate();

    public override string ToString() => "Solution " + SolutionFilePath;
  }

  [ShellComponent]
  public class SolutionManagerImpl
  {
    private readonly Lifetime myLifetime;
    private readonly ComponentContainer myShell;
    private readonly PartCatalog myCatalog;
    private readonly IShellLocks myLocks;

    public SolutionManagerImpl([NotNull] Lifetime lifetime, [NotNull] ComponentContainer shell, [NotNull] PartCatalog catalog, [NotNull] IShellLocks locks)
    {
      myLifetime = lifetime;
      myShell = shell;
      myCatalog = catalog;
      myLocks = locks;
    }

    /// <summary>The platform's form of the constructor, as a product's manager calls it: the shell's container holds the catalogue.</summary>
    public SolutionManagerImpl([NotNull] Lifetime lifetime, ShellPartCatalogSet catalogueSet, [NotNull] IComponentContainer componentContainer,
      SynchronizationPoints syncPoints, ChangeManager changeManager, IProjectImporter projectImporter, [NotNull] IShellLocks locks,
      IPlatformManager platformManager, IProjectFileExtensions projectFileExtensions, ISolutionLoadTasksSchedulerProvider schedulerProvider,
      IImmutableEnumerable<IQuerySolutionCloseHandler> querySolutionCloseHandlers,
      IImmutableEnumerable<ISolutionInstanceComponentContainerExtender> solutionInstanceComponentContainerExtenders,
      IImmutableEnumerable<ISolutionComponentContainerExtender> solutionComponentContainerExtenders, ILogger logger, IAsyncComposeManager asyncComposeManager)
      : this(lifetime, (ComponentContainer) componentContainer, componentContainer.GetComponent<PartCatalog>(), locks)
    {
    }

    /// <summary>Whether a product lets solutions load in steps; the stand-in opens a solution in one step either way.</summary>
    protected virtual bool AllowAsyncInitializationStrategy => false;

    [NotNull] public IProperty<ISolution> CurrentSolution { get; } = new Property<ISolution>("SolutionManager.CurrentSolution");

    /// <summary>Closes the solution that is open, then opens the file: the solution's components are created.</summary>
    public void OpenExistingSolution([NotNull] FileSystemPath path)
    {
      CloseSolution();
      var solution = new SolutionImpl(Lifetimes.Define(myLifetime, "Solution"), path, myShell, myLocks);
      // Only the catalogue's solution parts are composed here; no project is read from the
      // solution file.
      myCatalog.RegisterParts(solution.Container, PartScope.Solution);
      solution.Container.Compose();
      CurrentSolution.Value = solution;
      Logger.LogMessage(LoggingLevel.INFO, "Solution opened: {0} ({1} components, {2} not created)",
        path.FullPath, solution.Container.CreatedCount, solution.Container.Failures.Count);
    }

    /// <summary>The later platform's form: the solution opened is returned.</summary>
    [NotNull]
    public ISolution OpenExistingSolution([NotNull] VirtualFileSystemPath path)
    {
      OpenExistingSolution(path.ToNativeFileSystemPath());
      return CurrentSolution.Value;
    }

    /// <summary>
    /// Unlike the platform's asynchronous load, this stub opens the solution before it returns, so
    /// the returned task has already completed.
    /// </summary>
    [NotNull]
    public Task OpenExistingSolutionAsync([NotNull] FileSystemPath path)
    {
      OpenExistingSolution(path);
      return Task.FromResult(true);
    }

    /// <summary>The later platform's form, which passes the solution to close: the manager's current one.</summary>
    public void CloseSolution([NotNull] IProperty<ISolution> currentSolution) => CloseSolution();

    /// <summary>
    /// The close handlers that the platform's constructor form receives are never asked here; the
    /// solution closes at once.
    /// </summary>
    public void CloseSolution()
    {
      var solution = CurrentSolution.Value as SolutionImpl;
      if (solution == null) return;
      CurrentSolution.Value = null;
      solution.Close();
    }
  }
}

namespace JetBrains.ReSharper.Resources.Shell
{
  /// <summary>The shell of the running host.</summary>
  public class Shell
  {
    /// <summary>
    /// Each read wraps the running engine's container in a new Shell, so two reads give different
    /// objects, unlike the platform's single instance.
    /// </summary>
    [NotNull]
    public static Shell Instance
    {
      get
      {
        var container = Application.Environment.Engine.Current?.ShellContainer;
        if (container == null) throw new System.InvalidOperationException("The shell is not running");
        return new Shell(container);
      }
    }

    public static bool HasInstance => Application.Environment.Engine.Current?.ShellContainer != null;

    private Shell([NotNull] ComponentContainer container) { Components = container; }

    [NotNull] public ComponentContainer Components { get; }

    [NotNull] public T GetComponent<T>() where T : class => Components.GetComponent<T>();

    [NotNull] public IShellLocks Locks => Components.GetComponent<IShellLocks>();
  }
}
