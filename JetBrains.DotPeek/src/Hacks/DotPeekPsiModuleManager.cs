/*
 * PSI modules component for dotPeek that passes every dependency unchanged to the PsiModules base
 * and changes a single behaviour, CanBeVisibleToSolution.
 */
using JetBrains.Application;
using JetBrains.Application.changes;
using JetBrains.Application.DataFlow;
using JetBrains.DataFlow;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.Build;
using JetBrains.ProjectModel.Tasks;
using JetBrains.ReSharper.Psi;
using JetBrains.ReSharper.Psi.Modules;
using JetBrains.Util;

namespace JetBrains.DotPeek.Hacks
{
  [PsiComponent]
  public class DotPeekPsiModuleManager : PsiModules
  {
    public DotPeekPsiModuleManager(Lifetime lifetime, ILogger logger, IShellLocks locks, ISolution solution, ChangeManager changeManager,
      PsiProjectFileTypeCoordinator psiProjectFileTypeCoordinator,
      ProjectPsiModuleFactory projectModuleFactory, AssemblyPsiModuleFactory assemblyModuleFactory,
      OutputAssemblies outputAssembliesCache, IViewable<IPsiModuleFactory> factories, ISolutionLoadTasksScheduler loadTasksScheduler,
      IPsiSourceFileSorter sourceFileSorter)
      : base(lifetime, logger, locks, solution, changeManager, psiProjectFileTypeCoordinator, projectModuleFactory,
        assemblyModuleFactory, outputAssembliesCache, factories, loadTasksScheduler, sourceFileSorter)
    {
    }

    /// <summary>
    /// Answers true for every CLR declared element without looking at its module, so this check
    /// never reports an element as hidden from the solution.
    /// </summary>
    public override bool CanBeVisibleToSolution(IClrDeclaredElement element)
    {
      return true;
    }
  }
}
