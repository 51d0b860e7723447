// Stand-in for the platform's navigation point: a place the user can be taken to.
using JetBrains.Annotations;

namespace JetBrains.ReSharper.Feature.Services.Navigation
{
  public interface INavigationPoint
  {
    /// <summary>Takes the user there; false when that can't be done.</summary>
    bool Navigate([NotNull] NavigationOptions options);
  }
}
