/*
 * Solution manager that keeps the base implementation's behavior and differs in one respect: it
 * reports that asynchronous initialization is allowed. Every injected dependency is handed to the
 * base constructor unchanged. It is registered as a shell component with
 * ContainerAsyncPrimaryThread instantiation.
 */
using JetBrains.Application;
using JetBrains.Application.Catalogs;
using JetBrains.Application.Components;
using JetBrains.Application.Environment;
using JetBrains.Application.Parts;
using JetBrains.Application.SynchronizationPoint;
using JetBrains.Application.Threading;
using JetBrains.Application.Threading.Tasks;
using JetBrains.Application.changes;
using JetBrains.Interop.WinApi;
using JetBrains.DataFlow;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.Impl;
using JetBrains.ProjectModel.Platforms;
using JetBrains.ProjectModel.Standalone;
using JetBrains.ProjectModel.Tasks;
using JetBrains.Util;

namespace JetBrains.DotPeek.Initialization;

[ShellComponent(Instantiation.ContainerAsyncPrimaryThread)]
public class DotPeekSolutionManager : SolutionManagerImpl
{
  /// <summary>
  /// Parameters are forwarded to the base in the same order and none is stored here, so adding a
  /// dependency means editing both this parameter list and the base call.
  /// </summary>
  public DotPeekSolutionManager(
    Lifetime lifetime,
    ShellPartCatalogSet catalogueSet,
    IComponentContainer componentContainer,
    SynchronizationPoints syncPoints,
    ChangeManager changeManager,
    IProjectImporter projectImporter,
    IShellLocks locks,
    IPlatformManager platformManager,
    IProjectFileExtensions projectFileExtensions,
    ISolutionLoadTasksSchedulerProvider schedulerProvider,
    IImmutableEnumerable<IQuerySolutionCloseHandler> querySolutionCloseHandlers,
    IImmutableEnumerable<ISolutionInstanceComponentContainerExtender> solutionInstanceComponentContainerExtenders,
    IImmutableEnumerable<ISolutionComponentContainerExtender> solutionComponentContainerExtenders,
    ILogger logger,
    IAsyncComposeManager asyncComposeManager)
    : base(lifetime, catalogueSet, componentContainer, syncPoints, changeManager, projectImporter, locks, platformManager, projectFileExtensions, schedulerProvider, querySolutionCloseHandlers, solutionInstanceComponentContainerExtenders, solutionComponentContainerExtenders, logger, asyncComposeManager)
  {
  }

  /// <summary>
  /// The base class reads this flag, and returning true permits its asynchronous initialization
  /// strategy.
  /// </summary>
  protected override bool AllowAsyncInitializationStrategy => true;
}
