// Stand-in for the platform's loader of the icon theme settings: it holds the icon sets chosen automatically.
using JetBrains.Annotations;
using JetBrains.Application.Settings;
using JetBrains.Application.UI.Icons;
using JetBrains.DataFlow;

namespace JetBrains.Application.Icons.Settings
{
  public class ThemedIconSettingsLoader
  {
    public ThemedIconSettingsLoader([NotNull] Lifetime lifetime, [NotNull] ISettingsStore store, [NotNull] IProperty<IconThemeAspect[]> autoSelection)
    {
      AutoSelection = autoSelection;
    }

    /// <summary>The icon sets used while the user has chosen none.</summary>
    [NotNull] public IProperty<IconThemeAspect[]> AutoSelection { get; }
  }
}
