// Stand-in for the platform's source of the navigation mode to code outside the solution.
using JetBrains.Annotations;
using JetBrains.Application.DataContext;
using JetBrains.Application.Settings;
using JetBrains.Threading;
using JetBrains.DataFlow;
using JetBrains.ReSharper.Feature.Services.ExternalSource;

namespace JetBrains.ReSharper.Feature.Services.ExternalSources
{
  public abstract class NavigationModeProvider
  {
    protected NavigationModeProvider([NotNull] Lifetime lifetime, [NotNull] ISettingsStore settingsStore, [NotNull] IThreading threading) { }

    public abstract ExternalSourcesNavigationMode GetNavigationMode();

    public abstract ExternalSourcesNavigationMode GetNavigationMode([NotNull] IDataContext context);
  }
}
