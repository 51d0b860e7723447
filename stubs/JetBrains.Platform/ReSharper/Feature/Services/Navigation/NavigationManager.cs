// Stand-in for the platform's navigation manager: the solution's providers of the data or target give the places to go to, and the first place is gone to;
// the places gone to are kept, to go back and forward among them.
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
    private readonly List<INavigationPoint> myPlaces = new List<INavigationPoint>();
    private int myCurrent = -1;

    public NavigationManager([NotNull] ISolution solution) { mySolution = solution; }

    /// <summary>True when the provider leads the data somewhere and the first of its places is gone to.</summary>
    public bool Navigate<TProvider, TData>([NotNull] TData data, [NotNull] NavigationOptions options) where TProvider : class, INavigationProvider<TData>
    {
      var provider = mySolution.GetComponent<TProvider>();
      return provider.IsApplicable(data) && GoTo(provider.CreateNavigationPoints(data).FirstOrDefault(), options);
    }

    /// <summary>True when the target leads somewhere and the first of its places is gone to.</summary>
    public bool Navigate([NotNull] object target, [NotNull] NavigationOptions options) => GoTo(GetNavigationPoints(target).FirstOrDefault(), options);

    /// <summary>
    /// The place becomes the current one, after those gone to before it (the places ahead of the current one are dropped),
    /// whatever its point reports (where WPF is missing no editor opens it).
    /// </summary>
    private bool GoTo([CanBeNull] INavigationPoint point, [NotNull] NavigationOptions options)
    {
      if (point == null) return false;
      myPlaces.RemoveRange(myCurrent + 1, myPlaces.Count - myCurrent - 1);
      myPlaces.Add(point);
      myCurrent = myPlaces.Count - 1;
      return point.Navigate(options);
    }

    public bool CanNavigateBackward => myCurrent > 0;

    public bool CanNavigateForward => myCurrent < myPlaces.Count - 1;

    /// <summary>Goes to the place gone to before the current one, which becomes the current one.</summary>
    public bool NavigateBackward([NotNull] NavigationOptions options) => CanNavigateBackward && myPlaces[--myCurrent].Navigate(options);

    /// <summary>Goes to the place gone to after the current one, which becomes the current one.</summary>
    public bool NavigateForward([NotNull] NavigationOptions options) => CanNavigateForward && myPlaces[++myCurrent].Navigate(options);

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
