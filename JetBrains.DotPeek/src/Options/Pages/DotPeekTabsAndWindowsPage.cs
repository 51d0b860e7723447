/*
 * Declares the tabs and windows page under the Environment parent, ordered second, with search
 * tags "Tab" and "Document". It has four checkboxes. Each one reads and writes a boolean in
 * StandaloneTabsSettings through the base page's settings context.
 */
using System;
using JetBrains.Application.UI.Options;
using JetBrains.Application.UI.Options.OptionsDialog;
using JetBrains.DataFlow;
using JetBrains.Application.Help;
using JetBrains.DotPeek.Resources;
using JetBrains.Application.UI.Icons.CommonThemedIcons;
using JetBrains.Annotations;
using JetBrains.Standalone.TabWell.StdApplicationUI.Docking;

namespace JetBrains.DotPeek.Options.Pages
{
  [DotPeekOptionsPage(PID, "Tabs", typeof(CommonThemedIcons.Unpin),
    NameResourceType = typeof(Strings), NameResourceName = nameof(Strings.Tabs_OptionsPageTitle),
    HelpKeyword = HelpId.DotPeek_EnvironmentOptions_TabsAndWindows,
    Sequence = 2, ParentId = "Environment", SearchTags = new[] { "Tab", "Document" })]
  public class DotPeekTabsAndWindowsPage : SimpleOptionsPage
  {
    private const string PID = "EnvironmentTabsAndWindows";

    // The settings context is marked NotNull and passed straight to the base, which the
    // AddBoolOption bindings rely on.
    public DotPeekTabsAndWindowsPage(Lifetime lifetime, [NotNull] OptionsSettingsSmartContext optionsSettingsSmartContext)
      : base(lifetime, optionsSettingsSmartContext)
    {
      AddBoolOption<StandaloneTabsSettings>(x => x.EnablePreviewTab, Strings._OpenNewDocumentsInThePreviewTab_Text, null);
      AddBoolOption<StandaloneTabsSettings>(x => x.InsertNewTabsAfterExistingTabs, Strings.InsertNewTabsToThe_RightOfExistingTabs_Text, null);
      AddBoolOption<StandaloneTabsSettings>(x => x.ShowPinButton, Strings.Show_PinButtonInUnpinnedTabs_Text, null);
      // Turns on tab colors that show which code presentation mode opened a document, per the
      // label resource.
      AddBoolOption<StandaloneTabsSettings>(x => x.IndicateNavigationProvider, Strings.EnableTab_ColorsToIndicateCodePresentationMode_Text, null);
    }
  }
}
