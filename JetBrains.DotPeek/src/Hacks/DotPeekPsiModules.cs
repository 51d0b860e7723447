/*
 * Replaces the PSI module registry with a subclass that forwards every dependency unchanged to the
 * base constructor. It overrides one check: CanBeVisibleToSolution returns true for any CLR
 * declared element. All other module tracking, factories and loading stay with the base class.
 */
using JetBrains.Application.Threading;
using JetBrains.Application.changes;
using JetBrains.DataFlow;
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
    public DotPeekPsiModules(Lifetime lifetime, 
                             ILogger logger, 
                             IShellLocks locks, 
                             ISolution solution, 
                             ChangeManager changeManager, 
                             PsiProjectFileTypeCoordinator psiProjectFileTypeCoordinator, 
                             ProjectPsiModuleFactory projectModuleFactory, 
                             AssemblyPsiModuleFactory assemblyModuleFactory, 
                             OutputAssemblies outputAssembliesCache, 
                             IViewable<IPsiModuleFactory> factories, 
                             ISolutionLoadTasksScheduler loadTasksScheduler, 
                             IPsiSourceFileSorter sourceFileSorter, 
                             IProjectHasPsiService projectHasPsiService) 
      : base(lifetime, logger, locks, solution, changeManager, psiProjectFileTypeCoordinator, projectModuleFactory, assemblyModuleFactory, outputAssembliesCache, factories, loadTasksScheduler, sourceFileSorter, projectHasPsiService) {}

    /// <summary>
    /// The element is never inspected, so the answer is the same for public, internal and private
    /// members and for elements of any module, compiled ones included.
    /// </summary>
    public override bool CanBeVisibleToSolution(IClrDeclaredElement element)
    {
      // R# 9.1 at least throws because of private type from another assembly in
      // ITypeUsageUsageProvider.OnElementRemovedFromPsiModule at CacheManagerCallbackEx.ReferenceMap.RemoveAssemblyReferences
      // because here are types not from the IAssemblyFile module
      return true;
    }
  }
}
