// Stand-in for the platform's registry of the code-model modules of a solution: which declared elements the solution sees.
using JetBrains.Annotations;
using JetBrains.Application.changes;
using JetBrains.Application.Threading;
using JetBrains.DataFlow;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.Build;
using JetBrains.ProjectModel.Interfaces;
using JetBrains.ProjectModel.Tasks;
using JetBrains.Util;

namespace JetBrains.ReSharper.Psi.Modules
{
  public abstract class PsiModules
  {
    /// <summary>
    /// Every argument is ignored in this stub, unlike the platform, which builds its modules from
    /// them.
    /// </summary>
    protected PsiModules([NotNull] Lifetime lifetime, [NotNull] ILogger logger, [NotNull] IShellLocks locks, [NotNull] ISolution solution,
      [NotNull] ChangeManager changeManager, [NotNull] PsiProjectFileTypeCoordinator psiProjectFileTypeCoordinator,
      [NotNull] ProjectPsiModuleFactory projectModuleFactory, [NotNull] AssemblyPsiModuleFactory assemblyModuleFactory,
      [NotNull] OutputAssemblies outputAssembliesCache, [NotNull] IViewable<IPsiModuleFactory> factories,
      [NotNull] ISolutionLoadTasksScheduler loadTasksScheduler, [NotNull] IPsiSourceFileSorter sourceFileSorter,
      [NotNull] IProjectHasPsiService projectHasPsiService) { }

    public abstract bool CanBeVisibleToSolution([NotNull] IClrDeclaredElement element);
  }
}
