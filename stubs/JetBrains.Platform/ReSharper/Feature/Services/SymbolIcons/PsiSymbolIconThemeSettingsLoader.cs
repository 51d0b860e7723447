// Stand-in for the platform's loader of the symbol icon theme settings: it holds the symbol icon sets chosen automatically.
using JetBrains.Annotations;
using JetBrains.Application.Settings;
using JetBrains.Application.UI.Icons;
using JetBrains.DataFlow;

namespace JetBrains.ReSharper.Feature.Services.SymbolIcons
{
  public class PsiSymbolIconThemeSettingsLoader
  {
    public PsiSymbolIconThemeSettingsLoader([NotNull] Lifetime lifetime, [NotNull] ISettingsStore store, [NotNull] IProperty<IconThemeAspect[]> autoSelection)
    {
      AutoSelection = autoSelection;
    }

    /// <summary>The symbol icon sets used while the user has chosen none.</summary>
    [NotNull] public IProperty<IconThemeAspect[]> AutoSelection { get; }
  }
}
