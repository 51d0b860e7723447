/*
 * Replaces the PSI module registry with one that forwards all dependencies unchanged to the base.
 * It reports every CLR declared element as visible to the solution, so visibility never excludes
 * an element.
 */
using System.Collections.Generic;
using JetBrains.Application.changes;
using JetBrains.Application.Threading;
using JetBrains.Lifetimes;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.Build;
using JetBrains.ProjectModel.Interfaces;
using JetBrains.ProjectModel.Tasks;
using JetBrains.ReSharper.Psi;
using JetBrains.ReSharper.Psi.Modules;
using JetBrains.Util;

namespace JetBrains.DotPeek.Hacks
{
  [PsiComponent]
  public class DotPeekPsiModules : PsiModules
  {
    /// <summary>
    /// Passes its arguments to the base constructor in the same order and adds no state of its own.
    /// </summary>
    public DotPeekPsiModules(Lifetime lifetime, ILogger logger, IShellLocks locks,
      ISolution solution, ChangeManager changeManager, PsiProjectFileTypeCoordinator psiProjectFileTypeCoordinator,
      ProjectPsiModuleFactory projectModuleFactory, AssemblyPsiModuleFactory assemblyModuleFactory,
      OutputAssemblies outputAssembliesCache, IEnumerable<IPsiModuleFactory> factories,
      ISolutionLoadTasksScheduler loadTasksScheduler, IPsiSourceFileSorter sourceFileSorter,
      IProjectHasPsiService projectHasPsiService) : base(lifetime, logger, locks, solution, changeManager, psiProjectFileTypeCoordinator,
      projectModuleFactory, assemblyModuleFactory, outputAssembliesCache, factories, loadTasksScheduler, sourceFileSorter, projectHasPsiService)
    {
    }

    /// <summary>
    /// The element is not inspected, so any element, including one from a referenced assembly,
    /// counts as visible.
    /// </summary>
    public override bool CanBeVisibleToSolution(IClrDeclaredElement element)
    {
      return true;
    }
  }
}
