// Stand-in for the platform's caption of the "Locate in Solution or Assembly Explorer" action.
namespace JetBrains.ReSharper.Features.Navigation.Features.LocateIn
{
  public abstract class LocateInSolutionOrAssemblyExplorerActionDefaultNameProvider
  {
    public abstract string GetActionName();
  }
}
