/*
 * Declares an internal options page, ordered with Sequence 4, that holds a single checkbox bound
 * to the assembly explorer's UseNewTree view setting.
 */
using JetBrains.Application.I18n;
using JetBrains.Application.UI.Options;
using JetBrains.Application.UI.Options.OptionsDialog;
using JetBrains.DataFlow;
using JetBrains.ReSharper.ExternalSources.AssemblyExplorer.Content;

namespace JetBrains.DotPeek.Options.Pages
{
  [DotPeekOptionsPage(PID, "Internal", Sequence = 4, Internal = true)]
  public class DotPeekInternalPage : SimpleOptionsPage
  {
    private const string PID = "Internal";

    public DotPeekInternalPage(Lifetime lifetime, OptionsSettingsSmartContext optionsSettingsSmartContext)
      : base(lifetime, optionsSettingsSmartContext)
    {
      // The label is wrapped in NON_LOCALIZABLE and written inline instead of coming from the
      // resource strings the other pages use.
      AddBoolOption<AssemblyExplorerViewSettings>(settings => settings.UseNewTree, LocalizedStringExtensions.NON_LOCALIZABLE("Use new tree for assembly explorer"), null);
    }
  }
}
