/*
 * Code-behind of the dialog where the user picks a diff tool executable and its argument template.
 * Up to six known tools come in as optional parameters. Each one that is present gets its button
 * enabled, shown and captioned, and clicking that button fills both text boxes with the tool's
 * path and template. Browsing fills only the path box. OK is enabled only while the whole dialog
 * passes validation. After the dialog closes with a true result, the caller reads the DiffToolPath
 * and CommandLineArguments properties through GetParameters.
 */
using System.IO;
using System.Windows;
using System.Windows.Controls;
using JetBrains.Annotations;
using JetBrains.Application.I18n;
using JetBrains.Application.UI.Controls.FileSystem;
using JetBrains.DotPeek.Resources;
using JetBrains.PsiFeatures.UIInteractive.Features;
using JetBrains.Util;

namespace JetBrains.DotPeek.Diff {
  internal partial class DiffToolDialog {
    /// <summary>
    /// Each of these fields is null when its tool was not found on PATH or in its probing folders.
    /// </summary>
    [CanBeNull] private readonly KnownDiffToolParameters myVsParameters;
    [CanBeNull] private readonly KnownDiffToolParameters myBeyondCompareParameters;
    [CanBeNull] private readonly KnownDiffToolParameters myKdiff3Parameters;
    [CanBeNull] private readonly KnownDiffToolParameters myWinMergeParameters;
    [CanBeNull] private readonly KnownDiffToolParameters myP4MergeParameters;
    [CanBeNull] private readonly KnownDiffToolParameters myMeldParameters;
    private readonly ICommonFileDialogs myCommonFileDialogs;

    public string CommandLineArguments { get; set; }
    public string DiffToolPath { get; set; }

    public DiffToolDialog(string diffToolPath, string commandLineArguments, [CanBeNull] KnownDiffToolParameters vsParameters,
      [CanBeNull] KnownDiffToolParameters beyondCompareParameters, [CanBeNull] KnownDiffToolParameters kdiff3Parameters,
      [CanBeNull] KnownDiffToolParameters winMergeParameters, [CanBeNull] KnownDiffToolParameters p4MergeParameters,
      [CanBeNull] KnownDiffToolParameters meldParameters, ICommonFileDialogs commonFileDialogs) {
      InitializeComponent();

      myVsParameters = vsParameters;
      myBeyondCompareParameters = beyondCompareParameters;
      myKdiff3Parameters = kdiff3Parameters;
      myWinMergeParameters = winMergeParameters;
      myP4MergeParameters = p4MergeParameters;
      myMeldParameters = meldParameters;

      SetButtonProperties(ButtonVs, myVsParameters);
      SetButtonProperties(ButtonBeyondCompare, myBeyondCompareParameters);
      SetButtonProperties(ButtonKdiff3, myKdiff3Parameters);
      SetButtonProperties(ButtonWinMerge, myWinMergeParameters);
      SetButtonProperties(ButtonP4Merge, myP4MergeParameters);
      SetButtonProperties(ButtonMeld, myMeldParameters);

      myCommonFileDialogs = commonFileDialogs;
      TextBoxDiffToolPath.Text = diffToolPath;
      TextBoxCommandLineArguments.Text = commandLineArguments;
    }

    /// <summary>
    /// For null parameters it does nothing, so the button keeps whatever enabled and visible state
    /// the markup gives it. Otherwise it enables and shows the button, with a caption formatted
    /// from the tool's name.
    /// </summary>
    private static void SetButtonProperties(Button button, KnownDiffToolParameters parameters) {
      if (parameters == null) return;

      button.IsEnabled = true;
      button.Visibility = Visibility.Visible;
      button.Content = Strings.Use_KnownDiffTool_ButtonText.Format(parameters.Name);
    }

    private void ChooseFileClicked(object sender, RoutedEventArgs e) {
      // If the chosen path is null or empty, the path box is left unchanged.
      var dlg = myCommonFileDialogs.BrowseForOpenFile(Strings.ChooseDiffTool_Caption, ChooseFileType.AllFilesOnly, null);

      if (!dlg.IsNullOrEmpty()) {
        TextBoxDiffToolPath.Text = dlg.FullPath;
      }
    }

    public (FileSystemPath diffToolPath, string commandLineArguments) GetParameters() {
      // TryParse is used so that a path string that does not parse produces no exception here; the
      // navigator validates the result before launching anything.
      return (FileSystemPath.TryParse(DiffToolPath), CommandLineArguments);
    }

    private void OnTextChanged(object sender, TextChangedEventArgs e) {
      // Validation of the whole dialog is re-evaluated on every text change, so OK stays disabled
      // while any validation rule fails.
      ButtonOk.IsEnabled = DialogUtil.IsValid(this);
    }

    private void OkClicked(object sender, RoutedEventArgs e) {
      // Setting DialogResult closes the modal dialog, and the caller's show call then returns
      // true.
      DialogResult = true;
    }

    private void VsClicked(object sender, RoutedEventArgs args) {
      ApplyParameters(myVsParameters);
    }

    private void BeyondCompareClicked(object sender, RoutedEventArgs args) {
      ApplyParameters(myBeyondCompareParameters);
    }

    private void Kdiff3Clicked(object sender, RoutedEventArgs args) {
      ApplyParameters(myKdiff3Parameters);
    }

    private void WinMergeClicked(object sender, RoutedEventArgs args) {
      ApplyParameters(myWinMergeParameters);
    }

    private void P4MergeClicked(object sender, RoutedEventArgs args) {
      ApplyParameters(myP4MergeParameters);
    }

    private void MeldClicked(object sender, RoutedEventArgs args) {
      ApplyParameters(myMeldParameters);
    }

    /// <summary>
    /// Null is ignored. Otherwise both boxes are overwritten with the tool's found path and its
    /// fixed argument template.
    /// </summary>
    private void ApplyParameters([CanBeNull] KnownDiffToolParameters parameters) {
      if (parameters == null)
        return;

      TextBoxDiffToolPath.Text = parameters.Path.FullPath;
      TextBoxCommandLineArguments.Text = parameters.CommandLineArguments;
    }
  }
}
