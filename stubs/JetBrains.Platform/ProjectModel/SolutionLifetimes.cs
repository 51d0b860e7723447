// Stand-in for the platform's lifetimes of a solution: here the one that ends when the solution closes.
using JetBrains.Annotations;
using JetBrains.DataFlow;

namespace JetBrains.ProjectModel
{
  public class SolutionLifetimes
  {
    public SolutionLifetimes([NotNull] Lifetime untilSolutionClose) { UntilSolutionCloseLifetime = untilSolutionClose; }

    [NotNull] public Lifetime UntilSolutionCloseLifetime { get; }
  }
}
