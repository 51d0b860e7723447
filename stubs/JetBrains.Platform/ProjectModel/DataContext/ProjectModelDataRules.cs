// Stand-in for the platform's data rules of the project model: every data context holds the solution that is open.
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.Application.DataContext;
using JetBrains.DataFlow;
using JetBrains.ProjectModel.Impl;

namespace JetBrains.ProjectModel.DataContext
{
  [ShellComponent]
  public class ProjectModelDataRules
  {
    public ProjectModelDataRules([NotNull] Lifetime lifetime, [NotNull] DataContexts dataContexts, [NotNull] SolutionManagerImpl solutionManager)
    {
      dataContexts.RegisterDataRule(lifetime, "CurrentSolution", DataConstants.SOLUTION, context => solutionManager.CurrentSolution.Value);
    }
  }
}
