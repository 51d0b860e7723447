/*
 * Builds the Environment › Viewer options page and registers an Environment › Web Proxy Settings
 * page. The viewer constructor adds text-control toggles, a font family and size picker, and
 * brace-matching options, then calls FinishPage. The picker edits two local properties seeded from
 * the stored code font. The new font is written to OptionsSettingsSmartContext only when OnOk runs
 * the queued actions, before base.OnOk. The proxy page adds nothing beyond its base class.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using JetBrains.Annotations;
using JetBrains.Application.Help;
using JetBrains.Application.UI.Components;
using JetBrains.Application.UI.Options;
using JetBrains.Application.UI.Options.Options.ThemedIcons;
using JetBrains.Application.UI.Options.OptionPages;
using JetBrains.Application.UI.Options.OptionsDialog;
using JetBrains.Application.UI.Options.OptionsDialog.SimpleOptions;
using JetBrains.Application.UI.Options.OptionsDialog.SimpleOptions.ViewModel;
using JetBrains.DataFlow;
using JetBrains.DotPeek.Options;
using JetBrains.DotPeek.Options.Pages.ViewModel;
using JetBrains.DotPeek.Resources;
using JetBrains.DotPeekCommon.Resources;
using DotPeekThemedIcons = JetBrains.DotPeekCommon.Resources.DotPeekThemedIcons;
using JetBrains.ReSharper.Feature.Services.Daemon;
using JetBrains.ReSharper.Feature.Services.MatchingBrace;
using JetBrains.Standalone.Shell.Components.Fonts;
using JetBrains.Standalone.TextControl;
using JetBrains.TextControl;
using JetBrains.UI.RichText;
using JetBrains.Util.Logging;

namespace JetBrains.DotPeek.Options.Pages
{
  [DotPeekOptionsPage("EnvironmentViewer", "Viewer", typeof(DotPeekThemedIcons.Viewer), Sequence = 1,
                    ParentId = "Environment", HelpKeyword = HelpId.TextControlOptionsEnvironmentViewerPage,
                    NameResourceType = typeof(Strings), NameResourceName = "Viewer_OptionsPageTitle",
                    SearchTags = new[] {"Code viewer", "Font size"})]
  public class DotPeekViewerPage : CustomSimpleOptionsPage
  {
    const string PID = "EnvironmentViewer";
    private readonly Property<int> myFontSizeProperty;
    private readonly Property<string> myFontFamilyProperty;
    // Writes queued by the constructor and run in insertion order by OnOk, so edits that are not
    // bound to a setting are only applied on OK.
    private readonly List<Action> myOnOkActions = new List<Action>();
    private readonly FontFamilyAndSizeViewModel myFontFamilyAndSizeViewModel;

    public DotPeekViewerPage(Lifetime lifetime, IUIApplication environment, OptionsSettingsSmartContext optionsSettingsSmartContext)
      : base(lifetime, optionsSettingsSmartContext)
    {
      AddHeader(Strings.TextControl_Header);
      
      // TEXT CONTROL SETTINGS
      AddBoolOption((TextControlSettings x) => x.HighlightCurrentLine, Strings._HighlightCurrentLine_Text);
      AddBoolOption((StandaloneTextControlSettings x) => x.WordWrap, Strings._WordWrap_Text);
      AddBoolOption((StandaloneTextControlSettings x) => x.ShowWhitespaces, Strings.VisibleWhite_Spaces_Text);
      AddBoolOption((StandaloneTextControlSettings x) => x.ShowLineNumbers, Strings._LineNumbers_Text);
      AddBoolOption((StandaloneTextControlSettings x) => x.ShowVerticalScrollbar, Strings._VerticalScrollbar_Text);
      AddBoolOption((StandaloneTextControlSettings x) => x.ShowHorizontalScrollbar, Strings._HorizontalScrollbar_Text);
      
      // Uses the saved CodeFontSettings value and falls back to the theme's default code font when
      // FontSettingsUtil returns null.
      var fontValue = FontSettingsUtil.GetValue<CodeFontSettings>(OptionsSettingsSmartContext) ??
                      environment.Theming.DefaultCodeFont.Value;

      // The cast truncates the size, so a stored 10.5 dip font starts the picker at 10.
      myFontSizeProperty = new Property<int>(myLifetime, "ViewerFontSize", (int) fontValue.EmSizeInDip);
      myFontFamilyProperty = new Property<string>(myLifetime, "ViewerFontFamily", fontValue.FontFamilyName);

      // Lists installed families that report a Regular style, sorted case-insensitively in the
      // current culture. Each check runs inside Logger.CatchSilent.
      var fonts = FontFamily.Families.Where(fontFamily => Logger.CatchSilent(() => fontFamily.IsStyleAvailable(System.Drawing.FontStyle.Regular))).Select(fontFamily => fontFamily.Name).OrderBy(name => name, StringComparer.CurrentCultureIgnoreCase);
      // Enumerable.Range(6, 19) yields sizes 6 through 24 inclusive.
      myFontFamilyAndSizeViewModel = new FontFamilyAndSizeViewModel(myFontFamilyProperty, fonts, myFontSizeProperty,
        Enumerable.Range(6, 19),
        Strings.Font_Text);
      AddCustomOption(myFontFamilyAndSizeViewModel);
      
      // Reads both properties at OK time, so only the last family and size picked are saved.
      // Closing without OK leaves CodeFontSettings unchanged.
      myOnOkActions.Add(() =>
      {
        var selectedFont = new JetFont(myFontFamilyProperty.Value, myFontSizeProperty.Value, JetFontStyles.Regular);
        FontSettingsUtil.SetValue<CodeFontSettings>(OptionsSettingsSmartContext, selectedFont);
      });

      // CODE HIGHLIGHTING SETTINGS
      AddHeader(Strings.CodeHighlight_Header);
      AddBoolOption((HighlightingSettings x) => x.IdentifierHighlightingEnabled,
        Strings._ColorIdentifiersAndShowTooltips_Text);
      // Chooses where matching delimiters are highlighted. The style option below reacts to this
      // value.
      AddRadioOption((MatchingBraceHighlightingSettings x) => x.Position, Strings.Highlight_MatchingDelimitersWhenCaretIs_Text, null, BraceMatchingPosition.None,
        new RadioOptionPoint(BraceMatchingPosition.External, Strings.At_OuterSide_Text),
        new RadioOptionPoint(BraceMatchingPosition.Both, Strings.At_BothSides_Text));

      var radioOptionViewModel = AddRadioOption((MatchingBraceHighlightingSettings x) => x.Style,
        Strings.HighlightWith_Text, null, null, new RadioOptionPoint(BraceMatchingStyle.FontStyle, Strings.Color_Text),
        new RadioOptionPoint(BraceMatchingStyle.Rectangle, Strings.Outline_Text));
      // The style choice is enabled only while Position is not BraceMatchingPosition.None, since a
      // style is meaningless with no highlighting.
      AddBinding(radioOptionViewModel, BindingStyle.IsEnabledProperty, (MatchingBraceHighlightingSettings x) => x.Position,
        x => !x.Equals(BraceMatchingPosition.None));
      SetIndent(radioOptionViewModel, 1);
      // The style option stays bound to its setting but is hidden from view.
      radioOptionViewModel.GetIsVisibleProperty().SetValue(false);

      // Called after every option has been added.
      FinishPage();
    }

    public override bool OnOk()
    {
      // Runs the queued font write before the base handling, so CodeFontSettings already holds the
      // new font when base.OnOk executes.
      myOnOkActions.ForEach(action => action());
      return base.OnOk();
    }

    public override OptionsPageKeywords GetKeywords()
    {
      // Copies the base keywords and adds the picker's prefix and the currently selected family
      // name, so a page search also matches them. The family added is the one selected when this
      // method is called.
      var keywords = new List<OptionsPageKeyword>(base.GetKeywords().Keywords);
      keywords.Add(new OptionsPageKeyword(myFontFamilyAndSizeViewModel.Prefix));
      keywords.Add(new OptionsPageKeyword(myFontFamilyAndSizeViewModel.FontFamily.Value));

      return new OptionsPageKeywords(keywords);
    }

    // Builds the same Regular JetFont as the OK action and writes it to the settings context
    // immediately rather than waiting for OK.
    private void OnFontFamilyChanged()
    {
      var font = new JetFont(myFontFamilyProperty.Value, myFontSizeProperty.Value, JetFontStyles.Regular);
      FontSettingsUtil.SetValue<CodeFontSettings>(OptionsSettingsSmartContext, font);
    }
  }

  [DotPeekOptionsPage("WebProxySettings", "Web Proxy Settings", typeof(OptionsThemedIcons.ConnectionSettings),
                         Sequence = 4, ParentId = "Environment", HelpKeyword = HelpId.OptionsEnvironmentWebProxyPage,
                         NameResourceType = typeof(JetBrains.Application.Resources.Strings), NameResourceName = "WebProxySettingsOptionPageTitle")]
  public class DotPeekWebProxySettingsPage : WebProxySettingsPageBase
  {
    /// <summary>
    /// All page content comes from WebProxySettingsPageBase.
    /// </summary>
    public DotPeekWebProxySettingsPage([NotNull] Lifetime lifetime, OptionsSettingsSmartContext settings)
      : base(lifetime, settings)
    {
    }
  }
}
