// Stand-in for the platform's list of open solutions: the solution manager's current solution, while it is open.
using JetBrains.Application;
using JetBrains.DataFlow;
using JetBrains.ProjectModel.Impl;

namespace JetBrains.ProjectModel
{
  [ShellComponent]
  public class SolutionsManager
  {
    public SolutionsManager(Lifetime lifetime, SolutionManagerImpl solutionManager)
    {
      solutionManager.CurrentSolution.Change.Advise(lifetime, args =>
      {
        if (args.HasOld && args.Old != null) Solutions.Remove(args.Old);
        if (args.HasNew && args.New != null) Solutions.Add(args.New);
      });
    }

    public IListEvents<ISolution> Solutions { get; } = new ListEvents<ISolution>("SolutionsManager.Solutions");
  }
}
