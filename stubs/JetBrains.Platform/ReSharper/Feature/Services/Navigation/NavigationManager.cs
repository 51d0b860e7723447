// Stand-in for the platform's navigation manager: the solution's providers of the data or target give the places to go to, and the first place is gone to.
using System.Collections.Generic;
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

    /// <summary>True when the target leads somewhere and the first of its places is gone to.</summary>
    public bool Navigate([NotNull] object target, [NotNull] NavigationOptions options)
    {
      var point = GetNavigationPoints(target).FirstOrDefault();
      return point != null && point.Navigate(options);
    }

    /// <summary>
    /// The places of the target: the providers of its type, in ascending priority, each given the places of those before
    /// it, which it may keep or replace.
    /// </summary>
    [NotNull]
    public IList<INavigationPoint> GetNavigationPoints([NotNull] object target)
    {
      IEnumerable<INavigationPoint> points = new INavigationPoint[0];
      foreach (var provider in mySolution.GetComponents<INavigationProvider>()
                 .Where(p => p.GetSupportedTargetTypes().Any(t => t.IsInstanceOfType(target))).OrderBy(p => p.Priority))
        points = provider.CreateNavigationPoints(target, points.ToList());
      return points.ToList();
    }
  }
}
