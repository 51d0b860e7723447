/*
 * Declares an empty solution component implementing IHideImplementation for
 * SolutionWatchdog.SolutionToWatch, with no members of its own.
 */
using JetBrains.Application.Components;
using JetBrains.Application;
using JetBrains.ProjectModel;

namespace JetBrains.DotPeek.ReSharper
{
  [SolutionComponent]
  public class CommandLineSolutionsToWatch :
    IHideImplementation<JetBrains.ProjectModel.SolutionWatchdog.SolutionWatchdog.SolutionToWatch>
  {
  }
}
