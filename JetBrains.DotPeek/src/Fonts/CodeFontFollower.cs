using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.Application.Settings;
using JetBrains.DataFlow;
using JetBrains.UI.Components.Fonts;

namespace JetBrains.Standalone.Shell.Components.Fonts
{
  /// <summary>
  /// The fonts manager's code font is the one stored in <see cref="CodeFontSettings"/> (the theme's while none is), so that a text
  /// control made after the options change takes it.
  /// </summary>
  [ShellComponent]
  public class CodeFontFollower
  {
    public CodeFontFollower([NotNull] Lifetime lifetime, [NotNull] ISettingsStore store, [NotNull] FontsManager fontsManager)
    {
      var settings = store.BindToContextLive(lifetime, ContextRange.ApplicationWide);
      var themeFont = fontsManager.DefaultCodeFont.Value;
      System.Action follow = () => fontsManager.DefaultCodeFont.Value = (EitherFont) FontSettingsUtil.GetValue<CodeFontSettings>(settings) ?? themeFont;
      settings.GetValueProperty(lifetime, (CodeFontSettings x) => x.FontFamilyName).Advise(lifetime, _ => follow());
      settings.GetValueProperty(lifetime, (CodeFontSettings x) => x.EmSizeInDip).Advise(lifetime, _ => follow());
      settings.GetValueProperty(lifetime, (CodeFontSettings x) => x.Style).Advise(lifetime, _ => follow());
    }
  }
}
