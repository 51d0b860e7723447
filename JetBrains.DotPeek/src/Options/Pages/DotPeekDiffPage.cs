/*
 * Defines the Diff options page, which extends the assembly diff base page with settings for an
 * external diff tool. The constructor adds a spacer and a label after the base page's controls. It
 * then adds a file chooser for the tool path, a string field for its command-line arguments and a
 * text describing their format. The path goes through a local property that is bound to
 * DotPeekDiffSettings.DiffToolPath for the page's lifetime.
 */
using JetBrains.Application.Help;
using JetBrains.Application.Settings;
using JetBrains.Application.UI.Controls.FileSystem;
using JetBrains.Application.UI.Options;
using JetBrains.Application.UI.Options.OptionsDialog;
using JetBrains.DataFlow;
using JetBrains.DotPeek.Diff;
using JetBrains.DotPeek.Options;
using JetBrains.DotPeek.Resources;
using JetBrains.ReSharper.ExternalSources.ReSharperIntegration;
using JetBrains.Util;

namespace JetBrains.DotPeek.Options.Pages
{
  /// <summary>
  /// The search tags let the page be found by terms such as compare or folder diff that are not in
  /// its title.
  /// </summary>
  [DotPeekOptionsPage("AssemblyDiff", "Diff", null,
    Sequence = 2.0D, 
    HelpKeyword = HelpId.DotPeekOptions_Diff,
    NameResourceType = typeof(Strings),
    NameResourceName = "Diff_OptionsPageTitle",
    SearchTags = new[] { "compare", "comparison", "assembly diff", "nuget package diff", "folder diff", "archive diff" })]
  public class DotPeekDiffPage : AssemblyDiffOptionsPageBase
  {
    public DotPeekDiffPage(Lifetime lifetime, 
      OptionsPageContext optionsPageContext, 
      OptionsSettingsSmartContext optionsSettingsSmartContext,
      ICommonFileDialogs commonFileDialogs)
      : base(lifetime, optionsPageContext, optionsSettingsSmartContext)
    {
      AddSpacer();
      AddText(Strings.PathToDiffTool_Text);
      
      // The chooser takes a property rather than a settings expression, so the path is held in
      // this named property first.
      var diffToolPathProperty = new Property<FileSystemPath>("DiffPage::DiffToolPath");
      // This binding ties the property to DiffToolPath for the page's lifetime, so a path picked
      // in the chooser is written to that setting.
      OptionsSettingsSmartContext.SetBinding(Lifetime, (DotPeekDiffSettings k) => k.DiffToolPath, diffToolPathProperty);
      AddFileChooserOption(diffToolPathProperty, Strings.PathToDiffTool_FileChooser_ToolTip, FileSystemPath.Empty, commonFileDialogs: commonFileDialogs);

      AddStringOption((DotPeekDiffSettings lo) => lo.DiffToolCommandLineArguments, Strings.DiffToolCommandLineArguments_Text);
      AddText(Strings.DiffToolCommandLineArgumentsFormatDescription_Text);
    }
  }
}
