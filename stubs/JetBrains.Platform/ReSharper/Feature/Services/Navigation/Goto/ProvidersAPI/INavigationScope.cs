// Stand-in for the platform's scope of a goto search.
using JetBrains.Annotations;
using JetBrains.ProjectModel;

namespace JetBrains.ReSharper.Feature.Services.Navigation.Goto.ProvidersAPI
{
  public interface INavigationScope
  {
    [NotNull] ISolution GetSolution();
  }
}
