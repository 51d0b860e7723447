/*
 * Exposes the product's user-visible texts as static string properties, and each one fetches a
 * single resource entry by a fixed key from the current resource manager. That manager is rebuilt
 * lazily whenever the shared culture context changes. Until a context exists, every lookup goes to
 * a placeholder manager instead. Each property reads ResourceManager on every call and keeps
 * nothing, so callers get the new culture's text from their next read onward. Choice adds
 * count-sensitive formatting through whichever manager is current when it is called.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;

using JetBrains.Application.I18n;
using JetBrains.DataFlow;
using JetBrains.Util;
using JetBrains.Util.Logging;

namespace JetBrains.DotPeek.Resources {
  /// <summary>
  /// DebuggerNonUserCode lets the debugger step over these one-line accessors instead of stopping
  /// inside each lookup.
  /// </summary>
  [DebuggerNonUserCode]
  public static class Strings {
    /// <summary>
    /// The logger is named after this class's full name so its entries can be filtered by that
    /// name.
    /// </summary>
    static private readonly ILogger ourLog = Logger.GetLogger("JetBrains.DotPeek.Resources.Strings");

    /// <summary>
    /// Running the subscription in the static constructor ties it to the first touch of any member
    /// here, so the manager field is wired before ResourceManager is read. If a culture context is
    /// already current at that point, whether the handler runs at once depends on how Change
    /// delivers its value, which is not shown here.
    /// </summary>
    static Strings() {
      // The subscription lives for Lifetime.Eternal, so it is never removed for the life of the
      // process and every later culture change still reaches this class.
      CultureContextComponent.Instance.Change.Advise(Lifetime.Eternal, args => {
        // A change that carries no new value is treated like a cleared culture, so lookups drop
        // back to the placeholder manager.
        var cc = args.HasNew ? args.New : null;
        // Only a non-null context gets a manager; the lambda captures the local cc, so the
        // deferred factory builds from this context even if the field is reassigned before first
        // use.
        if (cc != null)
          ourResourceManager = new Lazy<JetResourceManager>(() => cc.CreateResourceManager("JetBrains.DotPeek.Resources.Strings", typeof(Strings).Assembly));
        else
          ourResourceManager = null;
      });
    }
    
    /// <summary>
    /// Stays null until a culture context is set; it is replaced wholesale on each culture change,
    /// so readers copy the field once and never see a half-built state.
    /// </summary>
    static private Lazy<JetResourceManager> ourResourceManager = null;
    /// <summary>
    /// Hidden from ordinary member lists because callers are expected to use the typed properties
    /// below; it stays public for code that needs a key not exposed here.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    static public JetResourceManager ResourceManager { get { var t = ourResourceManager; return t != null ? t.Value : ErrorJetResourceManager.Instance; }}

    /// <summary>
    /// Formats a counted text with plural-aware rules: the manager's ChoiceFormatter is passed as
    /// the IFormatProvider, so the placeholders in format are resolved by it rather than by the
    /// current culture's plain number formatting.
    /// </summary>
    static public string Choice(string format, params object[] args) {
      // The formatter comes from ResourceManager at the moment of the call, not from a stored
      // copy. With no culture context this is the placeholder manager's formatter. A culture
      // change between two calls can change which formatter the second call uses.
      var formatter = ResourceManager.ChoiceFormatter;
      // A manager with no choice formatter yields the literal "???" instead of formatting without
      // plural rules or throwing, so a missing formatter shows up on screen as an obvious marker.
      // The args are not inspected in that case.
      if (formatter == null) return "???";
      // string.Format throws FormatException if format names a placeholder index beyond args, so
      // callers must pass at least as many arguments as the pattern uses.
      return string.Format(formatter, format, args);
    }
    
    /// <summary>
    /// Every property below follows one rule: the key string is the property name, and passing a
    /// null culture leaves the manager to pick the culture itself. Renaming a property without
    /// renaming its key, or the reverse, makes that text come back from the fallback path instead
    /// of the resources. Keys are matched exactly, so odd casing in a name such as
    /// InternaLActionGroupText or SYmbolServerActionText must stay as it is on both sides.
    /// </summary>
    static public string AboutJetBrainsDotPeekActionText { get { return ResourceManager.GetString("AboutJetBrainsDotPeekActionText",  (CultureInfo) null); }}
    /// <summary>
    /// The double underscore belongs to the key string, so About__ActionText and
    /// AboutJetBrainsDotPeekActionText above are two unrelated entries, and a key spelled
    /// About_ActionText would be a third.
    /// </summary>
    static public string About__ActionText { get { return ResourceManager.GetString("About__ActionText",  (CultureInfo) null); }}
    /// <summary>
    /// Like every property here, this returns the entry's text as stored. GetString receives only
    /// the key and a null culture, so no arguments are substituted at this point.
    /// </summary>
    static public string BoundTo__Text { get { return ResourceManager.GetString("BoundTo__Text",  (CultureInfo) null); }}
    static public string ByProvider_Text { get { return ResourceManager.GetString("ByProvider_Text",  (CultureInfo) null); }}
    /// <summary>
    /// The lookup is repeated on each read. A caller that stores the returned string in a field
    /// keeps the text of the culture current at that moment and does not follow later changes.
    /// </summary>
    static public string CurrentFile_Text { get { return ResourceManager.GetString("CurrentFile_Text",  (CultureInfo) null); }}
    static public string DeleteDecompiledFileActionText { get { return ResourceManager.GetString("DeleteDecompiledFileActionText",  (CultureInfo) null); }}
    static public string DotPeekDefaultOptions_Text { get { return ResourceManager.GetString("DotPeekDefaultOptions_Text",  (CultureInfo) null); }}
    /// <summary>
    /// The keys on this and the following lines spell the product two ways: DotPeeks in
    /// DotPeeksColorThemeSettingDescription, and DotPeek in
    /// DotPeekSpecificSettingsSettingDescription. Each spelling is its own key.
    /// </summary>
    static public string DotPeeksColorThemeSettingDescription { get { return ResourceManager.GetString("DotPeeksColorThemeSettingDescription",  (CultureInfo) null); }}
    static public string DotPeeksLicenseAgreementSettingDescription { get { return ResourceManager.GetString("DotPeeksLicenseAgreementSettingDescription",  (CultureInfo) null); }}
    static public string DotPeekSpecificSettingsSettingDescription { get { return ResourceManager.GetString("DotPeekSpecificSettingsSettingDescription",  (CultureInfo) null); }}
    static public string DotPeeksThemingSettingDescription { get { return ResourceManager.GetString("DotPeeksThemingSettingDescription",  (CultureInfo) null); }}
    /// <summary>
    /// Three keys share the DotPeekDiff prefix, and each tail names a distinct entry: Setting,
    /// ToolPathSetting and ToolCommandLineArgumentsSetting, all ending in Description.
    /// </summary>
    static public string DotPeekDiffSettingDescription { get { return ResourceManager.GetString("DotPeekDiffSettingDescription",  (CultureInfo) null); }}
    static public string DotPeekDiffToolPathSettingDescription { get { return ResourceManager.GetString("DotPeekDiffToolPathSettingDescription",  (CultureInfo) null); }}
    static public string DotPeekDiffToolCommandLineArgumentsSettingDescription { get { return ResourceManager.GetString("DotPeekDiffToolCommandLineArgumentsSettingDescription",  (CultureInfo) null); }}
    /// <summary>
    /// The three Dump texts share a prefix but are separate lookups. Adding a fourth means adding
    /// both a property and a resource entry under exactly the same name.
    /// </summary>
    static public string DumpActionsAndShortcutsActionText { get { return ResourceManager.GetString("DumpActionsAndShortcutsActionText",  (CultureInfo) null); }}
    static public string DumpExternalSourcesSupportInformationActionText { get { return ResourceManager.GetString("DumpExternalSourcesSupportInformationActionText",  (CultureInfo) null); }}
    static public string DumpLoadedAssembliesActionText { get { return ResourceManager.GetString("DumpLoadedAssembliesActionText",  (CultureInfo) null); }}
    static public string FileActionGroupText { get { return ResourceManager.GetString("FileActionGroupText",  (CultureInfo) null); }}
    static public string HelpActionGroupText { get { return ResourceManager.GetString("HelpActionGroupText",  (CultureInfo) null); }}
    static public string InspectActionGroupText { get { return ResourceManager.GetString("InspectActionGroupText",  (CultureInfo) null); }}
    static public string InternaLActionGroupText { get { return ResourceManager.GetString("InternaLActionGroupText",  (CultureInfo) null); }}
    static public string KeyboardShortcutsActionText { get { return ResourceManager.GetString("KeyboardShortcutsActionText",  (CultureInfo) null); }}
    static public string LicenseVersionWasAcceptedByUserSettingDescription { get { return ResourceManager.GetString("LicenseVersionWasAcceptedByUserSettingDescription",  (CultureInfo) null); }}
    static public string LicenseWasAcceptedByUserSettingDescription { get { return ResourceManager.GetString("LicenseWasAcceptedByUserSettingDescription",  (CultureInfo) null); }}
    static public string LoadedAssemblies_Text { get { return ResourceManager.GetString("LoadedAssemblies_Text",  (CultureInfo) null); }}
    /// <summary>
    /// ToKen has a capital K in both the property name and the key. It therefore differs from every
    /// Token spelling used below, for example ShowMetadataTokenValues_Text.
    /// </summary>
    static public string MetadataToKenValuesActionText { get { return ResourceManager.GetString("MetadataToKenValuesActionText",  (CultureInfo) null); }}
    static public string PresentationOfTypeBy_Text { get { return ResourceManager.GetString("PresentationOfTypeBy_Text",  (CultureInfo) null); }}
    static public string ProductRegionAndCultureSettings_Text { get { return ResourceManager.GetString("ProductRegionAndCultureSettings_Text",  (CultureInfo) null); }}
    static public string Properties_Text { get { return ResourceManager.GetString("Properties_Text",  (CultureInfo) null); }}
    static public string Region_Text { get { return ResourceManager.GetString("Region_Text",  (CultureInfo) null); }}
    /// <summary>
    /// Here the digit 2 is part of the key, so ShowMetadataTokenValues_Text and
    /// ShowMetadataTokenValues2_Text are two separate entries. HideMetadataTokenValues_Text on the
    /// next line has no numbered twin.
    /// </summary>
    static public string ShowMetadataTokenValues_Text { get { return ResourceManager.GetString("ShowMetadataTokenValues_Text",  (CultureInfo) null); }}
    static public string ShowMetadataTokenValues2_Text { get { return ResourceManager.GetString("ShowMetadataTokenValues2_Text",  (CultureInfo) null); }}
    static public string HideMetadataTokenValues_Text { get { return ResourceManager.GetString("HideMetadataTokenValues_Text",  (CultureInfo) null); }}
    static public string NavigateActionGroupText { get { return ResourceManager.GetString("NavigateActionGroupText",  (CultureInfo) null); }}
    static public string NavigateBackwardActionText { get { return ResourceManager.GetString("NavigateBackwardActionText",  (CultureInfo) null); }}
    static public string NavigateForwardActionText { get { return ResourceManager.GetString("NavigateForwardActionText",  (CultureInfo) null); }}
    /// <summary>
    /// NETFrameworkActionGroupText and NETXActionText start with the capitals NET. Matching is
    /// exact, so a key such as NetFrameworkActionGroupText would not find this entry.
    /// </summary>
    static public string NETFrameworkActionGroupText { get { return ResourceManager.GetString("NETFrameworkActionGroupText",  (CultureInfo) null); }}
    static public string NETXActionText { get { return ResourceManager.GetString("NETXActionText",  (CultureInfo) null); }}
    static public string CompilerGeneratedCodeActionText { get { return ResourceManager.GetString("CompilerGeneratedCodeActionText",  (CultureInfo) null); }}
    /// <summary>
    /// ShowCompilerGeneratedCode_Text differs from Show_CompilerGeneratedCode_Text further down
    /// only by one underscore, so they resolve to two separate entries that can hold different
    /// texts.
    /// </summary>
    static public string ShowCompilerGeneratedCode_Text { get { return ResourceManager.GetString("ShowCompilerGeneratedCode_Text",  (CultureInfo) null); }}
    static public string HideCompilerGeneratedCode_Text { get { return ResourceManager.GetString("HideCompilerGeneratedCode_Text",  (CultureInfo) null); }}
    static public string OpenFrameworkAssembliesActionGroupText { get { return ResourceManager.GetString("OpenFrameworkAssembliesActionGroupText",  (CultureInfo) null); }}
    static public string OpenManyTabsActionText { get { return ResourceManager.GetString("OpenManyTabsActionText",  (CultureInfo) null); }}
    static public string OpenSolutionActionText { get { return ResourceManager.GetString("OpenSolutionActionText",  (CultureInfo) null); }}
    static public string OptionsActionText { get { return ResourceManager.GetString("OptionsActionText",  (CultureInfo) null); }}
    /// <summary>
    /// PdbAccessLogActionText and PdbAccessLog_Text on the next line are distinct keys; only the
    /// ActionText one carries no underscore.
    /// </summary>
    static public string PdbAccessLogActionText { get { return ResourceManager.GetString("PdbAccessLogActionText",  (CultureInfo) null); }}
    static public string PdbAccessLog_Text { get { return ResourceManager.GetString("PdbAccessLog_Text",  (CultureInfo) null); }}
    static public string ResetSymbolServerFirstStartSettingActionText { get { return ResourceManager.GetString("ResetSymbolServerFirstStartSettingActionText",  (CultureInfo) null); }}
    static public string SaveAsActionText { get { return ResourceManager.GetString("SaveAsActionText",  (CultureInfo) null); }}
    static public string ShowILCodeInCommentsActionText { get { return ResourceManager.GetString("ShowILCodeInCommentsActionText",  (CultureInfo) null); }}
    static public string SilverlightActionGroupText { get { return ResourceManager.GetString("SilverlightActionGroupText",  (CultureInfo) null); }}
    static public string SilverlightActionText { get { return ResourceManager.GetString("SilverlightActionText",  (CultureInfo) null); }}
    static public string SYmbolServerActionText { get { return ResourceManager.GetString("SYmbolServerActionText",  (CultureInfo) null); }}
    /// <summary>
    /// The start and stop texts are separate entries. This class returns whichever one is asked
    /// for, and choosing between them is left to the caller.
    /// </summary>
    static public string StartSymbolServer_Text { get { return ResourceManager.GetString("StartSymbolServer_Text",  (CultureInfo) null); }}
    static public string StopSymbolServer_Text { get { return ResourceManager.GetString("StopSymbolServer_Text",  (CultureInfo) null); }}
    /// <summary>
    /// The whole string SymbolServer_SymbolFilesPdbGeneration_TooltipText, with both underscores,
    /// is a single key. It ends in TooltipText with a lower-case t.
    /// </summary>
    static public string SymbolServer_SymbolFilesPdbGeneration_TooltipText { get { return ResourceManager.GetString("SymbolServer_SymbolFilesPdbGeneration_TooltipText",  (CultureInfo) null); }}
    /// <summary>
    /// SyncToVisualStudioThemeSettingDescription is not the same entry as
    /// _SyncToVisualStudioColorTheme_Text further down. They differ in the leading underscore, the
    /// word Color and the suffix.
    /// </summary>
    static public string SyncToVisualStudioThemeSettingDescription { get { return ResourceManager.GetString("SyncToVisualStudioThemeSettingDescription",  (CultureInfo) null); }}
    static public string ToolsActionGroupText { get { return ResourceManager.GetString("ToolsActionGroupText",  (CultureInfo) null); }}
    static public string UseWindowChromeForTheMainWindowSettingDescription { get { return ResourceManager.GetString("UseWindowChromeForTheMainWindowSettingDescription",  (CultureInfo) null); }}
    static public string ViewActionGroupText { get { return ResourceManager.GetString("ViewActionGroupText",  (CultureInfo) null); }}
    static public string WindowsActionGroupText { get { return ResourceManager.GetString("WindowsActionGroupText",  (CultureInfo) null); }}
    static public string WindowsMetadataFilesWinRTActionText { get { return ResourceManager.GetString("WindowsMetadataFilesWinRTActionText",  (CultureInfo) null); }}
    /// <summary>
    /// The two error texts here come back unformatted. If an entry contains placeholders for a file
    /// name or path, the caller must fill them after the lookup.
    /// </summary>
    static public string File_CannotBeSaved_Text { get { return ResourceManager.GetString("File_CannotBeSaved_Text",  (CultureInfo) null); }}
    static public string AccessTo_IsDenied_Text { get { return ResourceManager.GetString("AccessTo_IsDenied_Text",  (CultureInfo) null); }}
    static public string SymbolServer_Caption { get { return ResourceManager.GetString("SymbolServer_Caption",  (CultureInfo) null); }}
    static public string SymbolServerSetup_Caption { get { return ResourceManager.GetString("SymbolServerSetup_Caption",  (CultureInfo) null); }}
    /// <summary>
    /// ThisIsTheFirstTimeYouRunDotPeekSymbolServer_Text and the key on the next line, which starts
    /// with an underscore, are separate lookups. The leading underscore of
    /// _ByDefaultItGeneratesPdbFor_YouCanChangeIt_Text is part of its key.
    /// </summary>
    static public string ThisIsTheFirstTimeYouRunDotPeekSymbolServer_Text { get { return ResourceManager.GetString("ThisIsTheFirstTimeYouRunDotPeekSymbolServer_Text",  (CultureInfo) null); }}
    static public string _ByDefaultItGeneratesPdbFor_YouCanChangeIt_Text { get { return ResourceManager.GetString("_ByDefaultItGeneratesPdbFor_YouCanChangeIt_Text",  (CultureInfo) null); }}
    static public string DotPeekSymbolServerDescription_Text { get { return ResourceManager.GetString("DotPeekSymbolServerDescription_Text",  (CultureInfo) null); }}
    static public string InDotPeekSymbolServerOptions_Text { get { return ResourceManager.GetString("InDotPeekSymbolServerOptions_Text",  (CultureInfo) null); }}
    /// <summary>
    /// GeneratePdbFor_Caption ends in _Caption like SymbolServer_Caption and
    /// SymbolServerSetup_Caption above. The suffix is part of each key and is not added during
    /// lookup.
    /// </summary>
    static public string GeneratePdbFor_Caption { get { return ResourceManager.GetString("GeneratePdbFor_Caption",  (CultureInfo) null); }}
    /// <summary>
    /// Each filter text appears twice, with and without an underscore inside the key; the two are
    /// separate resource entries and must both exist.
    /// </summary>
    static public string AllAssemblies_FilterText { get { return ResourceManager.GetString("AllAssemblies_FilterText",  (CultureInfo) null); }}
    /// <summary>
    /// AllAssemblies_FilterText and this _AllAssemblies_FilterText differ only by the leading
    /// underscore. In the pairs that follow, the extra underscore sits inside the key instead, as
    /// in AllExcept_GACAssemblies_FilterText.
    /// </summary>
    static public string _AllAssemblies_FilterText { get { return ResourceManager.GetString("_AllAssemblies_FilterText",  (CultureInfo) null); }}
    static public string AllExceptDotNetFrameworkAssemblies_FilterText { get { return ResourceManager.GetString("AllExceptDotNetFrameworkAssemblies_FilterText",  (CultureInfo) null); }}
    /// <summary>
    /// This key places its extra underscore after DotNet, while its twin on the line above has
    /// none. A lookup by either name never returns the other's text.
    /// </summary>
    static public string AllExceptDotNet_FrameworkAssemblies_FilterText { get { return ResourceManager.GetString("AllExceptDotNet_FrameworkAssemblies_FilterText",  (CultureInfo) null); }}
    static public string AllExceptGACAssemblies_FilterText { get { return ResourceManager.GetString("AllExceptGACAssemblies_FilterText",  (CultureInfo) null); }}
    static public string AllExcept_GACAssemblies_FilterText { get { return ResourceManager.GetString("AllExcept_GACAssemblies_FilterText",  (CultureInfo) null); }}
    static public string AllExceptNuGetPackagesCacheAssemblies_FilterText { get { return ResourceManager.GetString("AllExceptNuGetPackagesCacheAssemblies_FilterText",  (CultureInfo) null); }}
    /// <summary>
    /// AllExcept_NuGetPackagesCacheAssemblies_FilterText keeps NuGet with a capital G on both
    /// sides. Its twin above differs from it only by the underscore after AllExcept.
    /// </summary>
    static public string AllExcept_NuGetPackagesCacheAssemblies_FilterText { get { return ResourceManager.GetString("AllExcept_NuGetPackagesCacheAssemblies_FilterText",  (CultureInfo) null); }}
    static public string AssembliesOpenedInTheAssemblyExplorer_FilterText { get { return ResourceManager.GetString("AssembliesOpenedInTheAssemblyExplorer_FilterText",  (CultureInfo) null); }}
    /// <summary>
    /// AssembliesOpenedInTheAssembly_Explorer_FilterText ends the run of paired filter keys. Here
    /// the underscore falls between Assembly and Explorer.
    /// </summary>
    static public string AssembliesOpenedInTheAssembly_Explorer_FilterText { get { return ResourceManager.GetString("AssembliesOpenedInTheAssembly_Explorer_FilterText",  (CultureInfo) null); }}
    /// <summary>
    /// Port_Text is a bare label key with no pair. Its value is text only; any port number shown
    /// beside it comes from elsewhere.
    /// </summary>
    static public string Port_Text { get { return ResourceManager.GetString("Port_Text",  (CultureInfo) null); }}
    static public string ToAddDotPeekSymbolServerToVisualStudio_Text { get { return ResourceManager.GetString("ToAddDotPeekSymbolServerToVisualStudio_Text",  (CultureInfo) null); }}
    /// <summary>
    /// URL is all capitals in both the property and the key, so CopySymbolServerURL_Text would not
    /// match a key spelled CopySymbolServerUrl_Text.
    /// </summary>
    static public string CopySymbolServerURL_Text { get { return ResourceManager.GetString("CopySymbolServerURL_Text",  (CultureInfo) null); }}
    static public string CopyToClipboard_Text { get { return ResourceManager.GetString("CopyToClipboard_Text",  (CultureInfo) null); }}
    static public string ForMoreInformationAboutDotPeekSymbolServerSee_Text { get { return ResourceManager.GetString("ForMoreInformationAboutDotPeekSymbolServerSee_Text",  (CultureInfo) null); }}
    /// <summary>
    /// Tutorial_Text and Tutorial_MenuItemText on the next line are two entries. The suffix alone
    /// separates the label from the menu item text.
    /// </summary>
    static public string Tutorial_Text { get { return ResourceManager.GetString("Tutorial_Text",  (CultureInfo) null); }}
    static public string Tutorial_MenuItemText { get { return ResourceManager.GetString("Tutorial_MenuItemText",  (CultureInfo) null); }}
    static public string SymbolServer_OptionsPageTitle { get { return ResourceManager.GetString("SymbolServer_OptionsPageTitle",  (CultureInfo) null); }}
    /// <summary>
    /// Assembly_GotoTargetText writes Goto as one word, while GoToAssembly_Text on the next line
    /// has a capital T. Each key must keep its own spelling.
    /// </summary>
    static public string Assembly_GotoTargetText { get { return ResourceManager.GetString("Assembly_GotoTargetText",  (CultureInfo) null); }}
    static public string GoToAssembly_Text { get { return ResourceManager.GetString("GoToAssembly_Text",  (CultureInfo) null); }}
    static public string EnterAssemblyName_Text { get { return ResourceManager.GetString("EnterAssemblyName_Text",  (CultureInfo) null); }}
    /// <summary>
    /// In keys such as IntegrateWith_WindowsExplorer_Text, the inner underscore is part of the
    /// stored name, so it has to match the resource entry exactly.
    /// </summary>
    static public string IntegrateWith_WindowsExplorer_Text { get { return ResourceManager.GetString("IntegrateWith_WindowsExplorer_Text",  (CultureInfo) null); }}
    static public string CurrentlyIntegratedInstance_Text { get { return ResourceManager.GetString("CurrentlyIntegratedInstance_Text",  (CultureInfo) null); }}
    static public string ShowManaged_MemoryUsageInStatusBar_Text { get { return ResourceManager.GetString("ShowManaged_MemoryUsageInStatusBar_Text",  (CultureInfo) null); }}
    static public string Keyboard_Header { get { return ResourceManager.GetString("Keyboard_Header",  (CultureInfo) null); }}
    static public string KeyboardShortcutScheme_Text { get { return ResourceManager.GetString("KeyboardShortcutScheme_Text",  (CultureInfo) null); }}
    /// <summary>
    /// SchemeVs and SchemeIdea carry no _Text suffix, unlike their neighbours, so they are looked
    /// up exactly as these short names.
    /// </summary>
    static public string SchemeVs { get { return ResourceManager.GetString("SchemeVs",  (CultureInfo) null); }}
    static public string SchemeIdea { get { return ResourceManager.GetString("SchemeIdea",  (CultureInfo) null); }}
    static public string Use_CamelHumpsForNavigation_Text { get { return ResourceManager.GetString("Use_CamelHumpsForNavigation_Text",  (CultureInfo) null); }}
    static public string VisualExperience_Header { get { return ResourceManager.GetString("VisualExperience_Header",  (CultureInfo) null); }}
    /// <summary>
    /// Color_Theme_Text and Color_Text further down are two different keys. Dropping the underscore
    /// and Theme from one of them would point it at the other entry.
    /// </summary>
    static public string Color_Theme_Text { get { return ResourceManager.GetString("Color_Theme_Text",  (CultureInfo) null); }}
    /// <summary>
    /// The three theme labels, Blue, Dark and Light, are separate entries and come back in the
    /// current culture like every other property.
    /// </summary>
    static public string BlueTheme_Text { get { return ResourceManager.GetString("BlueTheme_Text",  (CultureInfo) null); }}
    static public string DarkTheme_Text { get { return ResourceManager.GetString("DarkTheme_Text",  (CultureInfo) null); }}
    static public string LightTheme_Text { get { return ResourceManager.GetString("LightTheme_Text",  (CultureInfo) null); }}
    static public string _SyncToVisualStudioColorTheme_Text { get { return ResourceManager.GetString("_SyncToVisualStudioColorTheme_Text",  (CultureInfo) null); }}
    static public string UseThemedWindowChrome_Text { get { return ResourceManager.GetString("UseThemedWindowChrome_Text",  (CultureInfo) null); }}
    static public string Viewer_OptionsPageTitle { get { return ResourceManager.GetString("Viewer_OptionsPageTitle",  (CultureInfo) null); }}
    static public string TextControl_Header { get { return ResourceManager.GetString("TextControl_Header",  (CultureInfo) null); }}
    /// <summary>
    /// The text control keys from here on begin with an underscore, as _WordWrap_Text and
    /// _LineNumbers_Text do, while VisibleWhite_Spaces_Text has its underscore inside the name
    /// instead.
    /// </summary>
    static public string _HighlightCurrentLine_Text { get { return ResourceManager.GetString("_HighlightCurrentLine_Text",  (CultureInfo) null); }}
    static public string _WordWrap_Text { get { return ResourceManager.GetString("_WordWrap_Text",  (CultureInfo) null); }}
    static public string VisibleWhite_Spaces_Text { get { return ResourceManager.GetString("VisibleWhite_Spaces_Text",  (CultureInfo) null); }}
    static public string _LineNumbers_Text { get { return ResourceManager.GetString("_LineNumbers_Text",  (CultureInfo) null); }}
    static public string _VerticalScrollbar_Text { get { return ResourceManager.GetString("_VerticalScrollbar_Text",  (CultureInfo) null); }}
    static public string _HorizontalScrollbar_Text { get { return ResourceManager.GetString("_HorizontalScrollbar_Text",  (CultureInfo) null); }}
    static public string Font_Text { get { return ResourceManager.GetString("Font_Text",  (CultureInfo) null); }}
    static public string CodeHighlight_Header { get { return ResourceManager.GetString("CodeHighlight_Header",  (CultureInfo) null); }}
    static public string _ColorIdentifiersAndShowTooltips_Text { get { return ResourceManager.GetString("_ColorIdentifiersAndShowTooltips_Text",  (CultureInfo) null); }}
    static public string Highlight_MatchingDelimitersWhenCaretIs_Text { get { return ResourceManager.GetString("Highlight_MatchingDelimitersWhenCaretIs_Text",  (CultureInfo) null); }}
    /// <summary>
    /// At_OuterSide_Text and At_BothSides_Text are two separate options texts. Each property
    /// fetches only its own entry.
    /// </summary>
    static public string At_OuterSide_Text { get { return ResourceManager.GetString("At_OuterSide_Text",  (CultureInfo) null); }}
    static public string At_BothSides_Text { get { return ResourceManager.GetString("At_BothSides_Text",  (CultureInfo) null); }}
    static public string HighlightWith_Text { get { return ResourceManager.GetString("HighlightWith_Text",  (CultureInfo) null); }}
    static public string Color_Text { get { return ResourceManager.GetString("Color_Text",  (CultureInfo) null); }}
    static public string Outline_Text { get { return ResourceManager.GetString("Outline_Text",  (CultureInfo) null); }}
    /// <summary>
    /// Tabs_OptionsPageTitle heads the tab option texts that follow on the next lines, each of
    /// which keeps its inner underscore in the key.
    /// </summary>
    static public string Tabs_OptionsPageTitle { get { return ResourceManager.GetString("Tabs_OptionsPageTitle",  (CultureInfo) null); }}
    static public string _OpenNewDocumentsInThePreviewTab_Text { get { return ResourceManager.GetString("_OpenNewDocumentsInThePreviewTab_Text",  (CultureInfo) null); }}
    static public string InsertNewTabsToThe_RightOfExistingTabs_Text { get { return ResourceManager.GetString("InsertNewTabsToThe_RightOfExistingTabs_Text",  (CultureInfo) null); }}
    static public string Show_PinButtonInUnpinnedTabs_Text { get { return ResourceManager.GetString("Show_PinButtonInUnpinnedTabs_Text",  (CultureInfo) null); }}
    static public string EnableTab_ColorsToIndicateCodePresentationMode_Text { get { return ResourceManager.GetString("EnableTab_ColorsToIndicateCodePresentationMode_Text",  (CultureInfo) null); }}
    static public string Diff_OptionsPageTitle { get { return ResourceManager.GetString("Diff_OptionsPageTitle",  (CultureInfo) null); }}
    /// <summary>
    /// PathToDiffTool_FileChooser_ToolTip ends in ToolTip with a capital T, unlike the TooltipText
    /// ending used by the symbol server key above, so the two suffixes are not interchangeable.
    /// </summary>
    static public string PathToDiffTool_FileChooser_ToolTip { get { return ResourceManager.GetString("PathToDiffTool_FileChooser_ToolTip",  (CultureInfo) null); }}
    static public string PathToDiffTool_Text { get { return ResourceManager.GetString("PathToDiffTool_Text",  (CultureInfo) null); }}
    static public string DiffToolCommandLineArguments_Text { get { return ResourceManager.GetString("DiffToolCommandLineArguments_Text",  (CultureInfo) null); }}
    static public string DiffToolCommandLineArgumentsFormatDescription_Text { get { return ResourceManager.GetString("DiffToolCommandLineArgumentsFormatDescription_Text",  (CultureInfo) null); }}
    /// <summary>
    /// ChooseDiffTool_Caption shares the _Caption suffix with the symbol server captions, but it is
    /// a key of its own.
    /// </summary>
    static public string ChooseDiffTool_Caption { get { return ResourceManager.GetString("ChooseDiffTool_Caption",  (CultureInfo) null); }}
    /// <summary>
    /// The DiffTool argument messages are looked up only by key here; any placeholders inside them
    /// are filled by the caller, not by this class.
    /// </summary>
    static public string DiffToolArgumentsMustBeANonEmptyString_Text { get { return ResourceManager.GetString("DiffToolArgumentsMustBeANonEmptyString_Text",  (CultureInfo) null); }}
    /// <summary>
    /// The digits 1 and 2 in DiffToolArgumentsMustContain1_Text and
    /// DiffToolArgumentsMustContain2_Text are part of the keys and select two distinct messages.
    /// </summary>
    static public string DiffToolArgumentsMustContain1_Text { get { return ResourceManager.GetString("DiffToolArgumentsMustContain1_Text",  (CultureInfo) null); }}
    static public string DiffToolArgumentsMustContain2_Text { get { return ResourceManager.GetString("DiffToolArgumentsMustContain2_Text",  (CultureInfo) null); }}
    /// <summary>
    /// Button keys keep their leading and inner underscores exactly as written; they are part of
    /// the key and must match the resource entry name.
    /// </summary>
    static public string _Ok_ButtonText { get { return ResourceManager.GetString("_Ok_ButtonText",  (CultureInfo) null); }}
    static public string _Cancel_ButtonText { get { return ResourceManager.GetString("_Cancel_ButtonText",  (CultureInfo) null); }}
    /// <summary>
    /// Use_KnownDiffTool_ButtonText has no leading underscore, unlike _Ok_ButtonText and
    /// _Cancel_ButtonText above, yet it carries the same _ButtonText suffix.
    /// </summary>
    static public string Use_KnownDiffTool_ButtonText { get { return ResourceManager.GetString("Use_KnownDiffTool_ButtonText",  (CultureInfo) null); }}
    static public string Decompiler_OptionsPageTitle { get { return ResourceManager.GetString("Decompiler_OptionsPageTitle",  (CultureInfo) null); }}
    static public string UseSourcesFrom_SymbolFilesWhenAvailable_Text { get { return ResourceManager.GetString("UseSourcesFrom_SymbolFilesWhenAvailable_Text",  (CultureInfo) null); }}
    static public string AllowDownloadingFrom_RemoteLocations_Text { get { return ResourceManager.GetString("AllowDownloadingFrom_RemoteLocations_Text",  (CultureInfo) null); }}
    static public string EnablePrivateSource_LinkSupport_Text { get { return ResourceManager.GetString("EnablePrivateSource_LinkSupport_Text",  (CultureInfo) null); }}
    static public string Show_XmlDocumentationInDecompiledSources_Text { get { return ResourceManager.GetString("Show_XmlDocumentationInDecompiledSources_Text",  (CultureInfo) null); }}
    /// <summary>
    /// Show_CompilerGeneratedCode_Text is the underscore twin of ShowCompilerGeneratedCode_Text
    /// above; both entries are read independently.
    /// </summary>
    static public string Show_CompilerGeneratedCode_Text { get { return ResourceManager.GetString("Show_CompilerGeneratedCode_Text",  (CultureInfo) null); }}
    static public string Show_TokenValues_Text { get { return ResourceManager.GetString("Show_TokenValues_Text",  (CultureInfo) null); }}
    static public string Show_ILCodeInComments_Text { get { return ResourceManager.GetString("Show_ILCodeInComments_Text",  (CultureInfo) null); }}
    static public string Decompile_VeryLongMethods_Text { get { return ResourceManager.GetString("Decompile_VeryLongMethods_Text",  (CultureInfo) null); }}
    static public string Decompile_ProtectedAssemblies_Text { get { return ResourceManager.GetString("Decompile_ProtectedAssemblies_Text",  (CultureInfo) null); }}
    /// <summary>
    /// CodeStyleAndFormatting_Header uses the _Header suffix like Keyboard_Header,
    /// VisualExperience_Header and TextControl_Header, and each is a separate entry.
    /// </summary>
    static public string CodeStyleAndFormatting_Header { get { return ResourceManager.GetString("CodeStyleAndFormatting_Header",  (CultureInfo) null); }}
    static public string IndentStyle_Text { get { return ResourceManager.GetString("IndentStyle_Text",  (CultureInfo) null); }}
    static public string IndentSize_Text { get { return ResourceManager.GetString("IndentSize_Text",  (CultureInfo) null); }}
    static public string PlaceOpenBraceOn_NewLine_Text { get { return ResourceManager.GetString("PlaceOpenBraceOn_NewLine_Text",  (CultureInfo) null); }}
    static public string Use_ExpressionBodiedMembers_Text { get { return ResourceManager.GetString("Use_ExpressionBodiedMembers_Text",  (CultureInfo) null); }}
    static public string UseTernaryConditionalOperators_Text { get { return ResourceManager.GetString("UseTernaryConditionalOperators_Text",  (CultureInfo) null); }}
    static public string UseNullConditionalOperators_Text { get { return ResourceManager.GetString("UseNullConditionalOperators_Text",  (CultureInfo) null); }}
    static public string UseNullCoalescingOperators_Text { get { return ResourceManager.GetString("UseNullCoalescingOperators_Text",  (CultureInfo) null); }}
    /// <summary>
    /// UseWithExpressions_Text is the last lookup in this class. A new text is added by writing
    /// another property in this same form, with its key equal to its name.
    /// </summary>
    static public string UseWithExpressions_Text { get { return ResourceManager.GetString("UseWithExpressions_Text",  (CultureInfo) null); }}
  }
}
