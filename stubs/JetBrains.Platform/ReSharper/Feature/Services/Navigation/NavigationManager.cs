// Stand-in for the platform's navigation manager: the solution's provider of the data gives the places to go to; there is no editor to open them in here.
using System.Linq;
using JetBrains.Annotations;
using JetBrains.ProjectModel;

namespace JetBrains.ReSharper.Feature.Services.Navigation
{
  [SolutionComponent]
  public class NavigationManager
  {
    private readonly ISolution mySolution;

    public NavigationManager([NotNull] ISolution solution) { mySolution = solution; }

    /// <summary>True when the provider leads the data somewhere.</summary>
    public bool Navigate<TProvider, TData>([NotNull] TData data, [NotNull] NavigationOptions options) where TProvider : class, INavigationProvider<TData>
    {
      var provider = mySolution.GetComponent<TProvider>();
      return provider.IsApplicable(data) && provider.CreateNavigationPoints(data).Any();
    }

    /// <summary>A target that names no provider goes nowhere: there is no editor to open it in here.</summary>
    public bool Navigate([NotNull] object target, [NotNull] NavigationOptions options) => false;
  }
}
