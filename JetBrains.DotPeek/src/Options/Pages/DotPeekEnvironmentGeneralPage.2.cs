/*
 * Builds the general environment options page from rows bound to settings, plus rows whose effects
 * are not stored settings. The Explorer integration, region and shortcut scheme rows do not act
 * right away. Each one adds a closure to a list while the constructor runs, and OnOk runs every
 * closure in the order added before calling the base OnOk. Explorer rows appear only when shell
 * integration reports itself available. The keyboard scheme radio group appears only when the
 * current scheme name is neither "None" nor "NotSet".
 */
using System;
using System.Collections.Generic;
using JetBrains.Application.Help;
using JetBrains.Application.Regions;
using JetBrains.Application.Settings;
using JetBrains.Application.Shortcuts;
using JetBrains.Application.UI.Options;
using JetBrains.Application.UI.Options.OptionsDialog;
using JetBrains.Application.UI.Options.OptionsDialog.SimpleOptions.ViewModel;
using JetBrains.Application.UI.StdApplicationUI.StatusBar;
using JetBrains.Application.UI.Theming;
using JetBrains.Application.UI.Utils;
using JetBrains.DataFlow;
using JetBrains.DotPeek.Resources;
using JetBrains.DotPeek.Theming;
using JetBrains.DotPeekCommon.Product.ShellIntegration;
using JetBrains.Lifetimes;
using JetBrains.ReSharper.Feature.Services.Editor;
using JetBrains.Standalone.Shell.ActionManagement;
using JetBrains.UI.RichText;
using ApplicationStrings = JetBrains.Application.Resources.Strings;
using DotPeekThemedIcons = JetBrains.DotPeekCommon.Resources.DotPeekThemedIcons;

namespace JetBrains.DotPeek.Options.Pages
{
  [DotPeekOptionsPage(PID, "General", typeof (DotPeekThemedIcons.DotPeekGeneral),
    NameResourceType = typeof (ApplicationStrings), NameResourceName = nameof(ApplicationStrings.GeneralOptionPageTitle),
    Sequence = 0, ParentId = "Environment", HelpKeyword = HelpId.GeneralOptionsPage,
    SearchTags = new[] {"File association", "*.dll", "*.exe"})]
  public class DotPeekEnvironmentGeneralPage : SimpleOptionsPage
  {
    private const string PID = "EnvironmentGeneral";
    
    // Deferred side effects filled by the constructor and run only by OnOk, in insertion order.
    private readonly List<Action> myOnOkActions = new List<Action>();
    
    public DotPeekEnvironmentGeneralPage(Lifetime lifetime, OptionsSettingsSmartContext optionsSettingsSmartContext, StandaloneShortcutManager shortcutManager, ShellIntegrationManager shellIntegration, ICurrentRegion currentRegion)
      : base(lifetime, optionsSettingsSmartContext)
    {
      #region Integrate With Explorer
      
      if (shellIntegration.IsAvailable)
      {
        // State captured when the page is built; the OK action compares against it so Register
        // runs only when the checkbox value differs from this snapshot.
        var isIntegrated = shellIntegration.IsThisIntegrated();
        // A plain Property, not a settings entry, so the checkbox value exists only for this
        // page's lifetime and reaches the system solely through the OK action below.
        var integrate = new Property<bool>(lifetime, "IntegrateWithExplorer", isIntegrated);
        AddBoolOption(integrate, Strings.IntegrateWith_WindowsExplorer_Text, null);

        // Checked once at construction: if this instance is not integrated but some path is
        // registered, that path is shown in bold on an indented row under the checkbox.
        if (!integrate.Value)
        {
          var registeredDotPeekPath = shellIntegration.GetRegisteredDotPeekPath();
          if (registeredDotPeekPath != null)
            SetIndent(AddRichText(new RichText(Strings.CurrentlyIntegratedInstance_Text)
                                          .Append(registeredDotPeekPath.FullPath, new TextStyle(JetFontStyles.Bold))), 1);
        }

        myOnOkActions.Add(() =>
                          {
                            if (integrate.Value != isIntegrated)
                              shellIntegration.Register(integrate.Value);
                          }
        );
      }
      
      #endregion

      AddBoolOption<MemoryUsageIndicatorSettings>(settings => settings.IsVisible, Strings.ShowManaged_MemoryUsageInStatusBar_Text, null);
      
      // The region view model keeps its own selection; its OnOk is queued like the other deferred
      // actions instead of being bound to a setting.
      var currentRegionOptionsViewModel = new CurrentRegionOptionsViewModel(currentRegion);
      AddHeader(Strings.ProductRegionAndCultureSettings_Text, null);
      AddComboOption(currentRegionOptionsViewModel.SelectedOption, Strings.Region_Text, null, currentRegionOptionsViewModel.Options);
      myOnOkActions.Add(currentRegionOptionsViewModel.OnOk);

      
      // The scheme name is read once here, so hiding or showing the radio group depends on the
      // value when the page opens.
      var currentShortcutSchemeName = OptionsSettingsSmartContext.GetValueProperty<UserInterfaceSettings, string>(myLifetime, settings => settings.ShortcutSchemeName).Value;
      if (currentShortcutSchemeName != "None" && currentShortcutSchemeName != "NotSet")
      {
        AddHeader(Strings.Keyboard_Header, null);
        AddRadioOption<UserInterfaceSettings, string>(settings => settings.ShortcutSchemeName, Strings.KeyboardShortcutScheme_Text, null, null, 
                                                      new RadioOptionPoint(ShortcutScheme.VS.ToString(), Strings.SchemeVs),
                                                      new RadioOptionPoint(ShortcutScheme.Idea.ToString(), Strings.SchemeIdea)
        );
      }
     
      // Queued whether or not the radio group was shown. It parses the scheme name from the
      // options settings context and switches the shortcut manager only when the result differs
      // from its current scheme.
      myOnOkActions.Add(() => 
                        {
                          var scheme = ShortcutScheme.Parse(OptionsSettingsSmartContext.GetValue<UserInterfaceSettings, string>(uis => uis.ShortcutSchemeName));
                          if (scheme != shortcutManager.CurrentScheme)
                            shortcutManager.SelectShortcutScheme(scheme);
                        }
                       );
      
      AddBoolOption<EditorSettings>(EditorOptions.UseCamelHumpsExpression, Strings.Use_CamelHumpsForNavigation_Text, null);
      
      AddHeader(Strings.VisualExperience_Header, null);
      
      // Theme combo with exactly three choices; each point maps a Theme value to its label.
      AddComboOption<DotPeekThemeSettings, Theme>(s => s.ColorTheme, Strings.Color_Theme_Text,
                                               new RadioOptionPoint(Theme.Blue, Strings.BlueTheme_Text),
                                               new RadioOptionPoint(Theme.Dark, Strings.DarkTheme_Text),
                                               new RadioOptionPoint(Theme.Light, Strings.LightTheme_Text));
      
      AddBoolOption<DotPeekThemeSettings>(s => s.SyncToVsTheme, Strings._SyncToVisualStudioColorTheme_Text, null);
      AddBoolOption<DotPeekThemeSettings>(s => s.UseMainWindowChrome, Strings.UseThemedWindowChrome_Text, null);
      
      // Called after every row has been added.
      FinishPage();
    }

    // Deferred actions run before the base OnOk; an exception from one stops the remaining actions
    // and the base call.
    public override bool OnOk()
    {
      myOnOkActions.ForEach(action => action());
      return base.OnOk();
    }
  }
}
