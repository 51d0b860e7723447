// Stand-in for the platform's mark of a provider of the "navigate from here" items; the shell creates each one.
using JetBrains.Application;

namespace JetBrains.ReSharper.Feature.Services.Navigation.ContextNavigation
{
  public class ContextNavigationProviderAttribute : ShellFeaturePartAttribute
  {
  }
}
