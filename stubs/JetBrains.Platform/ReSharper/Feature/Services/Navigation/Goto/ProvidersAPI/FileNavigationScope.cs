// Stand-in for the platform's scope of a goto search within one file of the solution (Go to File Member).
using JetBrains.Annotations;
using JetBrains.ProjectModel;
using JetBrains.Util;

namespace JetBrains.ReSharper.Feature.Services.Navigation.Goto.ProvidersAPI
{
  public class FileNavigationScope : INavigationScope
  {
    private readonly ISolution mySolution;

    public FileNavigationScope([NotNull] ISolution solution, [NotNull] FileSystemPath file)
    {
      mySolution = solution;
      File = file;
    }

    [NotNull] public FileSystemPath File { get; }

    public ISolution GetSolution() => mySolution;
  }
}
