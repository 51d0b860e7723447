// Stand-in for the platform's way from a project file to its solution: the host has one solution open at a time.
using JetBrains.Annotations;
using JetBrains.ProjectModel.Impl;
using JetBrains.ReSharper.Resources.Shell;

namespace JetBrains.ProjectModel
{
  public static class ProjectFileEx
  {
    [CanBeNull]
    public static ISolution GetSolution([NotNull] this IProjectFile projectFile) => Shell.Instance.GetComponent<SolutionManagerImpl>().CurrentSolution.Value;
  }
}
