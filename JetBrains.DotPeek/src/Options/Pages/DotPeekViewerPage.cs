/*
 * Builds the Viewer options page, which toggles text-control display settings, picks the code
 * font, and sets identifier and matching-delimiter highlighting. It also defines an empty internal
 * page and a web proxy page that takes all its behavior from its base. Most options bind straight
 * to settings through the base page's Add* helpers. The font is held in two local properties,
 * edited through a FontFamilyAndSizeViewModel, and written to the code font setting only when OnOk
 * runs the queued actions. Every option must be added before the closing FinishPage call.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using JetBrains.Annotations;
using JetBrains.Application.UI.Components;
using JetBrains.Application.UI.Components.Fonts;
using JetBrains.Application.UI.Options;
using JetBrains.Application.UI.Options.OptionPages;
using JetBrains.Application.UI.Options.Options.ThemedIcons;
using JetBrains.Application.UI.Options.OptionsDialog;
using JetBrains.Application.UI.Options.OptionsDialog.SimpleOptions;
using JetBrains.Application.UI.Options.OptionsDialog.SimpleOptions.ViewModel;
using JetBrains.Application.UI.StdApplicationUI.StatusBar.ToolTips;
using JetBrains.ReSharper.Feature.Services.Daemon;
using JetBrains.DotPeek.Options.Pages.ViewModel;
using JetBrains.DataFlow;
using JetBrains.ReSharper.Feature.Services.MatchingBrace;
using JetBrains.Standalone.Shell.Components.Fonts;
using JetBrains.Standalone.TextControl.TextControl;
using JetBrains.TextControl;
using JetBrains.Util;
using JetBrains.UI.RichText;
using JetBrains.Util.Logging;
using JetBrains.DotPeek.Resources;
using JetBrains.ReSharper.Feature.Services.Editor;

namespace JetBrains.DotPeek.Options.Pages
{
  [DotPeekOptionsPage(PID, "Viewer", typeof(DotPeekThemedIcons.Viewer), Sequence = 1, ParentId = "Environment", HelpKeyword = "Reference__Options__Environment__Editor")]
  public class DotPeekViewerPage : CustomSimpleOptionsPage
  {
    /// <summary>
    /// Page id used in the attribute above; ParentId "Environment" places this page under
    /// DotPeekEnvironmentPage, whose attribute uses that id.
    /// </summary>
    private const string PID = "EnvironmentViewer";
    private readonly Property<int> myFontSizeProperty;
    private readonly Property<string> myFontFamilyProperty;
    /// <summary>
    /// Writes queued here run only from OnOk, so font edits reach the settings only when the dialog
    /// is confirmed.
    /// </summary>
    private readonly List<Action> myOnOkActions = new List<Action>();

    private readonly FontFamilyAndSizeViewModel myFontFamilyAndSizeViewModel;

    public DotPeekViewerPage(Lifetime lifetime, IUIApplication environment, OptionsSettingsSmartContext optionsSettingsSmartContext)
      : base(lifetime, optionsSettingsSmartContext)
    {
      AddHeader("Text Control");

      AddBoolOption((TextControlSettings x) => x.HighlightCurrentLine, new RichText("_Highlight current line"));

      AddBoolOption((StandaloneTextControlSettings x) => x.WordWrap, new RichText("_Word wrap"));
      AddBoolOption((StandaloneTextControlSettings x) => x.ShowWhitespaces, new RichText("Visible white_spaces"));
      AddBoolOption((StandaloneTextControlSettings x) => x.ShowLineNumbers, new RichText("_Line numbers"));
      AddBoolOption((StandaloneTextControlSettings x) => x.ShowVerticalScrollbar, new RichText("_Vertical scrollbar"));
      AddBoolOption((StandaloneTextControlSettings x) => x.ShowHorizontalScrollbar, new RichText("_Horizontal scrollbar"));

      // Falls back to the theme's default code font when no code font is stored in the settings
      // context.
      var font = FontSettingsUtil.GetValue<CodeFontSettings>(OptionsSettingsSmartContext) ?? ((IFontsManager) ((IUIApplicationSimple) environment).Theming).DefaultCodeFont.Value;

      // The cast truncates a fractional point size, so a 10.5 pt font starts the picker at 10.
      myFontSizeProperty = new Property<int>(myLifetime, "ViewerFontSize", (int) font.SystemDrawingFont.Size);
      myFontFamilyProperty = new Property<string>(myLifetime, "ViewerFontFamily", font.SystemDrawingFont.FontFamily.Name);

      // A family whose style check throws counts as false and is dropped; keeping only families
      // with a Regular style lets new Font(name, size) on OK build the font in its default Regular
      // style. The query is deferred, so filtering and sorting rerun whenever the list is
      // enumerated.
      var systemFonts = FontFamily.Families
        .Where(fontFamily => Logger.CatchSilent(() => fontFamily.IsStyleAvailable(FontStyle.Regular), false))
        .Select(fontFamily => fontFamily.Name)
        .OrderBy(name => name, StringComparer.CurrentCultureIgnoreCase);

      // Enumerable.Range(6, 19) yields sizes 6 through 24; the prefix "Font:" is also the caption
      // returned as a search keyword.
      myFontFamilyAndSizeViewModel = new FontFamilyAndSizeViewModel(myFontFamilyProperty, systemFonts, myFontSizeProperty, Enumerable.Range(6, 19), "Font:");
      AddCustomOption(myFontFamilyAndSizeViewModel);

      myOnOkActions.Add(() =>
      {
        // Reads the properties when OK is pressed, so it uses the last family and size picked in
        // the view.
        var newFont = new Font(myFontFamilyProperty.Value, myFontSizeProperty.Value);
        FontSettingsUtil.SetValue<CodeFontSettings>(OptionsSettingsSmartContext, newFont);
      });

      AddHeader("Code Highlight");
      AddBoolOption((HighlightingSettings x) => x.IdentifierHighlightingEnabled, new RichText("_Color identifiers"));

      AddRadioOption(MatchingBraceHighlightingProperties.PositionExpression, "Highlight _matching delimiters when caret is", BraceMatchingPosition.Off,
                     new RadioOptionPoint(BraceMatchingPosition.After, "At _outer side"),
                     new RadioOptionPoint(BraceMatchingPosition.BeforeAndAfter, "At _both sides"));

      var matchingBraceHighlightingStyleOption = AddRadioOption(MatchingBraceHighlightingProperties.StyleExpression, "Highlight with", null,
                     new RadioOptionPoint(BraceMatchingStyle.Color, "Color"),
                     new RadioOptionPoint(BraceMatchingStyle.Outline, "Outline"));

      // The style choice is enabled only while the position setting is anything other than
      // BraceMatchingPosition.Off.
      AddBinding(matchingBraceHighlightingStyleOption, BindingStyle.IsEnabledProperty, MatchingBraceHighlightingProperties.PositionExpression, x => !x.Equals(BraceMatchingPosition.Off));
      SetIndent(matchingBraceHighlightingStyleOption, 1);
      // Hides the style choice on this page; its enabled binding and indent still stay attached.
      matchingBraceHighlightingStyleOption.GetIsVisibleProperty().SetValue(false);

      FinishPage();
    }

    public override bool OnOk()
    {
      // Queued font writes run before the base OK handling, in the order they were added.
      myOnOkActions.ForEach(action => action());
      return base.OnOk();
    }

    public override OptionsPageKeywords GetKeywords()
    {
      // Adds the font caption and the family selected at the time of the call, so a search for
      // either text finds this page.
      var result = base.GetKeywords().Keywords.ToList();
      result.Add(new OptionsPageKeyword(myFontFamilyAndSizeViewModel.Prefix));
      result.Add(new OptionsPageKeyword(myFontFamilyAndSizeViewModel.FontFamily.Value));
      return new OptionsPageKeywords(result);
    }

    public override IEnumerable<string> GetTagKeywordsForPage()
    {
      return new[] { "Code viewer", "Font size" };
    }

    private void UpdateFont()
    {
      Font font = new Font(myFontFamilyProperty.Value, myFontSizeProperty.Value);
      FontSettingsUtil.SetValue<CodeFontSettings>(OptionsSettingsSmartContext, font);
    }
  }

  /// <summary>
  /// Page flagged Internal with no options of its own.
  /// </summary>
  [DotPeekOptionsPage("Internal", "Internal", null, Sequence = 3, Internal = true)]
  public class DotPeekInternalPage : SimpleOptionsPage
  {
    private const string PID = "Internal";

    public DotPeekInternalPage(Lifetime lifetime, OptionsSettingsSmartContext optionsSettingsSmartContext)
      : base(lifetime, optionsSettingsSmartContext)
    {
    }
  }

  /// <summary>
  /// Web proxy page whose options and behavior come entirely from WebProxySettingsPageBase.
  /// </summary>
  [DotPeekOptionsPage("WebProxySettings", "Web Proxy Settings", typeof(OptionsThemedIcons.ConnectionSettings), Sequence = 3, ParentId = "Environment", HelpKeyword = "Reference__Options__Environment__Web_Proxy_Settings")]
  public class DotPeekWebProxySettingsPage : WebProxySettingsPageBase
  {
    public DotPeekWebProxySettingsPage([NotNull] Lifetime lifetime, OptionsSettingsSmartContext settings)
      : base(lifetime, settings)
    {
    }
  }
}
