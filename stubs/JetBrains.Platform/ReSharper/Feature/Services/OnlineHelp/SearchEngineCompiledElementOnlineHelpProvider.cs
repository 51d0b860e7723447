// Stand-in for the platform's online help of compiled elements through a web search engine chosen in the settings.
using JetBrains.Annotations;
using JetBrains.Application.Settings;
using JetBrains.DataFlow;

namespace JetBrains.ReSharper.Feature.Services.OnlineHelp
{
  public class SearchEngineCompiledElementOnlineHelpProvider
  {
    public SearchEngineCompiledElementOnlineHelpProvider([NotNull] Lifetime lifetime, [NotNull] ISettingsStore settingsStore) { }
  }
}
