// Stand-in for the platform's mark of a navigation provider; the solution creates each one.
using JetBrains.ReSharper.Psi;

namespace JetBrains.ReSharper.Feature.Services.Navigation
{
  public class NavigationProviderAttribute : SolutionFeaturePartAttribute
  {
  }
}
