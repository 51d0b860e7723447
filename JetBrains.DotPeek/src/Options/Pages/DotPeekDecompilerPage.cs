using System.Collections.Generic;
using JetBrains.Application.Help;
using JetBrains.Application.Settings;
using JetBrains.Application.UI.Commands;
using JetBrains.Application.UI.Options;
using JetBrains.Application.UI.Options.OptionsDialog;
using JetBrains.DataFlow;
using JetBrains.Application.UI.Options.OptionsDialog.SimpleOptions;
using JetBrains.Application.UI.Options.OptionsDialog.SimpleOptions.ViewModel;
using JetBrains.DotPeek.Options;
using JetBrains.DotPeek.Resources;
using JetBrains.ReSharper.ExternalSources.MetadataViewer;
using JetBrains.ReSharper.ExternalSources.Pdb;
using JetBrains.ReSharper.Feature.Services.ExternalSources.Pdb;
using JetBrains.ReSharper.Psi.Format;
using IPdbAdvancedOptionsDialogExecutor = JetBrains.ReSharper.ExternalSources.Pdb.IPdbAdvancedOptionsDialogExecutor;

namespace JetBrains.DotPeek.Options.Pages
{
  /// <summary>
  /// The null image argument resolves to the Type constructor rather than the object one, so the
  /// page has no image. A Sequence of 1.0, against the Diff page's 2.0, sets the two pages'
  /// relative order.
  /// </summary>
  [DotPeekOptionsPage(PID, "Decompiler",
      null,
      Sequence = 1.0D,
      HelpKeyword = HelpId.DotPeekOptions_Decompiler,
      NameResourceType = typeof (Strings),
      NameResourceName = "Decompiler_OptionsPageTitle",
      SearchTags = new[] {"Documentation comments"}
    )]
  public class DotPeekDecompilerPage : SimpleOptionsPage
  {
    // Used as the page id in the attribute above.
    private const string PID = "Decompiler";

    public DotPeekDecompilerPage(Lifetime lifetime, OptionsSettingsSmartContext optionsSettingsSmartContext, IPdbAdvancedOptionsDialogExecutor advancedOptionsDialogExecutor)
      : base(lifetime, optionsSettingsSmartContext)
    {
      // The next three controls depend on this setting for their enabled state.
      AddBoolOption((PdbNavigationSettings x) => x.UseSymbolFiles, Strings.UseSourcesFrom_SymbolFilesWhenAvailable_Text, null);

      var downloadAllowed = AddBoolOption((PdbNavigationSettings x) => x.Download, Strings.AllowDownloadingFrom_RemoteLocations_Text, null);
      SetIndent(downloadAllowed, 1);
      // The identity converter passes the bool setting straight through, so the checkbox is
      // enabled exactly when UseSymbolFiles is true.
      AddBinding(downloadAllowed, BindingStyle.IsEnabled, (PdbNavigationSettings x) => x.UseSymbolFiles, x => x);

      var sourceLinkEnabled = AddBoolOption((PdbNavigationSettings x) => x.SourceLinkV3, Strings.EnablePrivateSource_LinkSupport_Text, null);
      SetIndent(sourceLinkEnabled, 1);
      AddBinding(sourceLinkEnabled, BindingStyle.IsEnabled, (PdbNavigationSettings x) => x.UseSymbolFiles, x => x);

      // The folder substitutions are read each time the dialog below opens, so it shows what an
      // earlier OK of it wrote to the page's settings context.
      IList<FolderSubstitution> folderSubstitutions() => FolderSubstitution.FromSettings(
        OptionsSettingsSmartContext,
        OptionsSettingsSmartContext.Schema.GetIndexedEntry((PdbNavigationSettings key) => key.FolderSubstitutions));

      // ShowDialog gets a fresh list each time. Its callback stores the edited substitutions under
      // the same indexed FolderSubstitutions entry that the list was read from.
      void advancedOptionsDialogButtonClick() => advancedOptionsDialogExecutor.ShowDialog(folderSubstitutions(), dialogFolderSubstitutions =>
      {
            FolderSubstitution.ToSettings(
              OptionsSettingsSmartContext,
              OptionsSettingsSmartContext.Schema.GetIndexedEntry((PdbNavigationSettings key) => key.FolderSubstitutions),
              dialogFolderSubstitutions);
      });

      // The local function is wrapped in a DelegateCommand so the button runs it on click.
      var advancedOptionsButton = AddButton(JetBrains.ReSharper.ExternalSources.Resources.Strings.AdvancedSymbolsOptions_Button_Text, new DelegateCommand(advancedOptionsDialogButtonClick));
      SetIndent(advancedOptionsButton, 1);
      AddBinding(advancedOptionsButton, BindingStyle.IsEnabled, (PdbNavigationSettings x) => x.UseSymbolFiles, x => x);

      AddBoolOption((DecompilerSettings settings) => settings.ShowXmlDoc, Strings.Show_XmlDocumentationInDecompiledSources_Text);
      AddBoolOption((DecompilerSettings settings) => settings.ShowCompilerGeneratedCode, Strings.Show_CompilerGeneratedCode_Text);
      // Unlike its neighbours, this option passes a second text after its label.
      AddBoolOption((DecompilerSettings settings) => settings.ShowMetadataTokenValues, Strings.Show_TokenValues_Text, Strings.ShowMetadataTokenValues2_Text);
      AddBoolOption((DecompilerSettings settings) => settings.ShowIlCodeInComments, Strings.Show_ILCodeInComments_Text);
      AddBoolOption((DecompilerSettings settings) => settings.DecompileLongMethods, Strings.Decompile_VeryLongMethods_Text);
      AddBoolOption((DecompilerSettings settings) => settings.DecompileProtectedAssemblies, Strings.Decompile_ProtectedAssemblies_Text);

      // Everything after this header concerns code style and formatting.
      AddHeader(Strings.CodeStyleAndFormatting_Header, null);

      AddComboEnum((DecompilerSettings settings) => settings.IndentStyle, Strings.IndentStyle_Text);
      
      var indentWidth = AddIntOption((DecompilerSettings settings) => settings.IndentSize, Strings.IndentSize_Text, default, 1, 1, 8);
      // Width is enabled only when IndentStyle equals Spaces. For any other style, the field stays
      // visible but disabled.
      AddBinding(indentWidth, BindingStyle.IsEnabled, (DecompilerSettings x) => x.IndentStyle, x => x == IndentStyle.Spaces);
      AddBoolOption((DecompilerSettings settings) => settings.PlaceOpenBraceOnNewLine, Strings.PlaceOpenBraceOn_NewLine_Text);
      AddBoolOption((DecompilerSettings settings) => settings.UseExpressionBodiedMembers, Strings.Use_ExpressionBodiedMembers_Text);
      AddBoolOption((DecompilerSettings settings) => settings.UseConditionalOperators, Strings.UseTernaryConditionalOperators_Text);
      AddBoolOption((DecompilerSettings settings) => settings.UseNullConditionalOperators, Strings.UseNullConditionalOperators_Text);
      AddBoolOption((DecompilerSettings settings) => settings.UseNullCoalescingOperators, Strings.UseNullCoalescingOperators_Text);
      AddBoolOption((DecompilerSettings settings) => settings.UseWithExpressions, Strings.UseWithExpressions_Text);
      // Called last, after every control has been added.
      FinishPage();
    }
  }
}
