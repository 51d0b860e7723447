/*
 * Builds the General environment page, which covers Windows Explorer integration, the status-bar
 * memory indicator, the keyboard shortcut scheme, CamelHumps navigation and the color theme and
 * window chrome. It also defines the empty Environment page that the other pages name as their
 * parent. Plain settings bind through the base page's helpers. The Explorer integration flag and
 * the active shortcut scheme are applied only in OnOk, through actions queued in the constructor.
 * Those actions push the confirmed values into ExplorerIntegration and StandaloneShortcutManager.
 */
using System;
using System.Collections.Generic;
using JetBrains.Application.Settings;
using JetBrains.Application.Shortcuts;
using JetBrains.Application.UI.Options;
using JetBrains.Application.UI.Options.OptionsDialog;
using JetBrains.Application.UI.Options.OptionsDialog.SimpleOptions.ViewModel;
using JetBrains.Application.UI.StdApplicationUI.StatusBar;
using JetBrains.Application.UI.Theming;
using JetBrains.Application.UI.Utils;
using JetBrains.ActionManagement;
using JetBrains.DotPeek.Theming;
using JetBrains.DotPeekCommon.Resources;
using JetBrains.DataFlow;
using JetBrains.ReSharper.Feature.Services.Editor;
using JetBrains.Standalone.Shell.ActionManagement;
using JetBrains.UI.RichText;
using JetBrains.Util;
using JetBrains.DotPeek.Resources;

namespace JetBrains.DotPeek.Options.Pages
{
  [DotPeekOptionsPage(PID, "General", typeof(DotPeekThemedIcons.DotPeekGeneral), Sequence = 0, ParentId = "Environment", HelpKeyword = "Reference__Options__Environment__General")]
  public class DotPeekEnvironmentGeneralPage : SimpleOptionsPage
  {
    private readonly StandaloneShortcutManager myShortcutManager;
    private readonly ExplorerIntegration.ExplorerIntegration myExplorerIntegration;
    /// <summary>
    /// Created only when Explorer integration is available; it stays null otherwise.
    /// </summary>
    private readonly Property<bool> myIntegrate;
    private readonly List<Action> myOnOkActions = new List<Action>();

    private const string PID = "EnvironmentGeneral";

    public DotPeekEnvironmentGeneralPage(Lifetime lifetime, OptionsSettingsSmartContext optionsSettingsSmartContext, StandaloneShortcutManager shortcutManager, ExplorerIntegration.ExplorerIntegration explorerIntegration)
      : base(lifetime, optionsSettingsSmartContext)
    {
      myShortcutManager = shortcutManager;
      myExplorerIntegration = explorerIntegration;

      if (myExplorerIntegration.IsAvailable)
      {
        // Starts from the current integration state; the change is applied only on OK, by the
        // action queued below.
        myIntegrate = new Property<bool>(lifetime, "IntegrateWithExplorer", myExplorerIntegration.Enabled);
        AddBoolOption(myIntegrate, "Integrate with _Windows Explorer");

        myOnOkActions.Add(() =>
        {
          myExplorerIntegration.Enabled = myIntegrate.Value;
        });
      }

      AddBoolOption((MemoryUsageIndicatorSettings settings) => settings.IsVisible, "Show managed _memory usage in status bar");

      var schemeViewModel = OptionsSettingsSmartContext.GetValueProperty(myLifetime, (UserInterfaceSettings settings) => settings.ShortcutSchemeName);
      // Read once at construction, so the keyboard section's visibility reflects the scheme stored
      // when the page opened.
      string scheme = schemeViewModel.Value;
      // For the scheme names "None" and "NotSet" the keyboard header and radio group are left off
      // the page.
      if (scheme != "None" && scheme != "NotSet")
      {
        AddHeader("Keyboard");

        AddRadioOption((UserInterfaceSettings settings) => settings.ShortcutSchemeName, "Keyboard shortcut scheme", null,
                       new RadioOptionPoint(((ShortcutScheme.VS).ToString()), "_Visual Studio"),
                       new RadioOptionPoint(((ShortcutScheme.Idea).ToString()), "IntelliJ _IDEA"));
      }

      // Queued whether or not the keyboard section is shown; it parses whatever scheme name the
      // settings hold on OK. It reselects the scheme only when that scheme differs from the
      // manager's current one.
      myOnOkActions.Add(() =>
      {
        var shortcutScheme = ShortcutScheme.Parse(OptionsSettingsSmartContext.GetValue((UserInterfaceSettings uis) => uis.ShortcutSchemeName));
        if (shortcutScheme != myShortcutManager.CurrentScheme)
        {
          myShortcutManager.SelectShortcutScheme(shortcutScheme);
        }
      });

      AddBoolOption(EditorOptions.UseCamelHumpsExpression, "Use _CamelHumps for navigation");

      AddHeader("Visual experience");
      // Offers the three Theme values as a combo box bound to the ColorTheme setting.
      AddComboOption((DotPeekThemeSettings s) => s.ColorTheme, "Color _theme: ",
                     new RadioOptionPoint(Theme.Blue, "Blue"),
                     new RadioOptionPoint(Theme.Dark, "Dark"),
                     new RadioOptionPoint(Theme.Light, "Light"));
      AddBoolOption((DotPeekThemeSettings s) => s.SyncToVsTheme, "_Sync to Visual Studio color theme");
      AddBoolOption((DotPeekThemeSettings s) => s.UseMainWindowChrome, "Use themed window chrome");

      FinishPage();
    }

    public override bool OnOk()
    {
      // Integration and scheme actions run in the order they were queued, before the base OK
      // handling.
      myOnOkActions.ForEach(action => action());

      return base.OnOk();
    }

    public override IEnumerable<string> GetTagKeywordsForPage()
    {
      // File-association search tags are offered only when the Explorer integration option exists
      // on the page.
      if (myExplorerIntegration.IsAvailable)
      {
        return new[] { "File association", "*.dll", "*.exe" };
      }
      return EmptyList<string>.InstanceList;
    }

    private void UpdateAssociationRegistration()
    {
      myExplorerIntegration.Enabled = myIntegrate.Value;
    }

    private void UpdateKeyboardSchema()
    {
      var shortcutScheme = ShortcutScheme.Parse(OptionsSettingsSmartContext.GetValue((UserInterfaceSettings uis) => uis.ShortcutSchemeName));
      if (shortcutScheme != myShortcutManager.CurrentScheme)
      {
        myShortcutManager.SelectShortcutScheme(shortcutScheme);
      }
    }
  }

  /// <summary>
  /// Empty page whose id "Environment" is the ParentId of the General, Viewer and Web Proxy pages.
  /// </summary>
  [DotPeekOptionsPage("Environment", "Environment", null, Sequence = 0, HelpKeyword = "Reference__Options__Environment")]
  public class DotPeekEnvironmentPage : AEmptyOptionsPage
  {
    private const string Pid = "Environment";
  }
}
