/*
 * Hides the "why no daemon" explanation when the daemon state is SourcesWithErrors and defers to
 * the base filter for every other state.
 */
namespace JetBrains.DotPeek.Daemon
{
  using JetBrains.Application.Parts;
  using JetBrains.ProjectModel;
  using JetBrains.ReSharper.Daemon.Actions;
  using JetBrains.ReSharper.Feature.Services.Daemon;

  [SolutionComponent(Instantiation.DemandAnyThreadSafe)]
  public class DotPeekWhyNoDaemonActionFilter : WhyNoDaemonActionFilter
  {
    public override bool ShowWhyNoDaemon(DaemonStateWithDescription stateWithDescription)
    {
      if (stateWithDescription.State == DaemonState.SourcesWithErrors)
        return false;
      return base.ShowWhyNoDaemon(stateWithDescription);
    }
  }
}
