// Stand-in for the platform's data context of a solution: it holds the solution.
using JetBrains.Annotations;
using JetBrains.Application.DataContext;

namespace JetBrains.ProjectModel.DataContext
{
  public static class SolutionDataContextEx
  {
    [NotNull]
    public static IDataContext ToDataContext([NotNull] this ISolution solution) => new SolutionDataContext(solution);

    private class SolutionDataContext : IDataContext
    {
      private readonly ISolution mySolution;

      public SolutionDataContext(ISolution solution) { mySolution = solution; }

      public T GetData<T>(DataConstant<T> constant) where T : class => constant == (object) DataConstants.SOLUTION ? (T) mySolution : null;
    }
  }
}
