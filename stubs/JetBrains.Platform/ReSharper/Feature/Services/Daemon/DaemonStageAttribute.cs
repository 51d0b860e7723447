// Stand-in for the platform's mark of a daemon stage: a solution part, ordered against other stages.
using System;
using JetBrains.ProjectModel;

namespace JetBrains.ReSharper.Feature.Services.Daemon
{
  public class DaemonStageAttribute : SolutionComponentAttribute
  {
    public Type[] StagesBefore { get; set; }

    public Type[] StagesAfter { get; set; }
  }
}
