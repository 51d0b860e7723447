// Stand-in for the platform's base of the assembly diff options page.
using JetBrains.Annotations;
using JetBrains.Application.UI.Options;
using JetBrains.Application.UI.Options.OptionsDialog;
using JetBrains.DataFlow;

namespace JetBrains.ReSharper.ExternalSources.ReSharperIntegration
{
  public class AssemblyDiffOptionsPageBase : SimpleOptionsPage
  {
    public AssemblyDiffOptionsPageBase([NotNull] Lifetime lifetime, [CanBeNull] OptionsPageContext optionsPageContext, [NotNull] OptionsSettingsSmartContext optionsSettingsSmartContext)
      : base(lifetime, optionsSettingsSmartContext)
    {
    }

    /// <summary>The page's lifetime.</summary>
    [NotNull] public Lifetime Lifetime => myLifetime;
  }
}
