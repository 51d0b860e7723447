/*
 * Opens two files in an external diff tool. OpenDiff reads the tool path and the argument template
 * from application-wide settings. If they fail the checks in IsValid, it shows the tool dialog,
 * prefilled with the stored values and offering buttons for tools found on PATH or in fixed
 * install folders. It then saves the confirmed choice to settings. Next it starts the tool with $1
 * and $2 replaced by the old and new file paths. A cancelled dialog or a choice that is still
 * invalid ends without a launch, and launch failures are only logged.
 */
using System;
using System.Diagnostics;
using System.Windows;
using JetBrains.Annotations;
using JetBrains.Application.Parts;
using JetBrains.Application.Settings;
using JetBrains.Application.UI.Controls.FileSystem;
using JetBrains.DataFlow;
using JetBrains.ProjectModel;
using JetBrains.ReSharper.Feature.Services.Navigation;
using JetBrains.UI.Application;
using JetBrains.Util;
using JetBrains.Util.Logging;

namespace JetBrains.DotPeek.Diff {
  [SolutionComponent(Instantiation.ContainerAsc)]
  public class DotPeekFileSystemPathDiffNavigator : FileSystemPathDiffNavigator {
    private readonly ISettingsStore mySettingsStore;
    private readonly IMainWindow myMainWindow;
    private readonly ICommonFileDialogs myCommonFileDialogs;

    public DotPeekFileSystemPathDiffNavigator(ISettingsStore settingsStore, ICommonFileDialogs commonFileDialogs, [CanBeNull]IMainWindow wpfMainWindow = null) {
      mySettingsStore = settingsStore;
      myMainWindow = wpfMainWindow;
      myCommonFileDialogs = commonFileDialogs;
    }

    public override void OpenDiff(FileSystemPathNavigationPoint oldPoint, FileSystemPathNavigationPoint newPoint) {
      var (diffToolPath, commandLineArguments) = GetExternalDiffTool();
      // The values are checked again here because a cancelled dialog returns a null path, and a
      // confirmed choice has not been validated on this side.
      if (!IsValid(diffToolPath, commandLineArguments)) {
        return;
      }

      try {
        // Disposing releases only this Process object; the started tool keeps running on its own.
        using (var process = new Process()) {
          process.StartInfo.FileName = diffToolPath.FullPath;
          // Example: with the template "-diff $1 $2", $1 becomes the old file's path and $2 the
          // new file's path, each formatted by CommandLineUtil.ToString, with "-diff" left in
          // front.
          var arguments = commandLineArguments.Replace("$1", CommandLineUtil.ToString(new[] { oldPoint.File.FullPath }))
            .Replace("$2", CommandLineUtil.ToString(new[] { newPoint.File.FullPath }));

          process.StartInfo.Arguments = arguments;
          process.Start();
        }
      } catch (Exception e) {
        // Only the tool name and the raw template are logged, not the expanded file paths.
        Logger.LogException(diffToolPath.Name + " " + commandLineArguments, e);
      }
    }

    private (FileSystemPath diffToolPath, string commandLineArguments) GetExternalDiffTool() {
      // The settings binding lives only for the duration of this lambda. Valid stored values are
      // returned unchanged. Otherwise the dialog decides, and a confirmed choice is written back
      // to settings before it is returned.
      return Lifetime.Using(lifetime => {
        var booleanSettingStore = mySettingsStore.BindToContextLive(lifetime, ContextRange.ApplicationWide);
        var diffToolPath = booleanSettingStore.GetValue((DotPeekDiffSettings s) => s.DiffToolPath);
        var commandLineArguments = booleanSettingStore.GetValue((DotPeekDiffSettings s) => s.DiffToolCommandLineArguments);

        if (IsValid(diffToolPath, commandLineArguments)) {
          return (diffToolPath, commandLineArguments);
        }

        // The dialog is shown in a method of its own, so that this one runs where WPF is missing.
        (diffToolPath, commandLineArguments) = ShowDiffToolDialog(diffToolPath, commandLineArguments);
        // A null path means the dialog was not confirmed, and in that case nothing is saved.
        if (diffToolPath == null) {
          return (diffToolPath: null, commandLineArguments: null);
        }

        booleanSettingStore.SetValue((DotPeekDiffSettings s) => s.DiffToolPath, diffToolPath);
        booleanSettingStore.SetValue((DotPeekDiffSettings s) => s.DiffToolCommandLineArguments, commandLineArguments);

        return (diffToolPath, commandLineArguments);
      });
    }

    private (FileSystemPath diffToolPath, string commandLineArguments) ShowDiffToolDialog(FileSystemPath diffToolPath, string commandLineArguments) {
      // Each Get...Parameters call probes the file system, so the buttons reflect the tools
      // present at the moment the dialog opens.
      var diffDialog = new DiffToolDialog(diffToolPath.FullPath, commandLineArguments, GetVsParameters(), GetBeyondCompareParameters(), GetKdiff3Parameters(),
        GetWinMergeParameters(), GetP4MergeParameters(), GetMeldParameters(), myCommonFileDialogs);
      var result = myMainWindow.ShowDialogOverActiveWindow(diffDialog);
      // The result is a nullable bool, and both false and null count as a cancel.
      if (result != true) {
        return (diffToolPath: null, commandLineArguments: null);
      }

      return diffDialog.GetParameters();
    }

    [CanBeNull]
    private KnownDiffToolParameters GetKdiff3Parameters() {
      var probingPaths = new[] {
        "C:\\Program Files\\KDiff3\\kdiff3.exe", "C:\\Program Files (x86)\\Kdiff3\\kdiff3.exe"
      };
      return GetDiffToolParameters("Kdiff3", "kdiff3.exe", "$1 $2", probingPaths);
    }

    [CanBeNull]
    private KnownDiffToolParameters GetVsParameters() {
      var probingPaths = new[] {
        "C:\\Program Files\\Microsoft Visual Studio\\2022\\Professional\\Common7\\IDE\\devenv.exe",
        "C:\\Program Files\\Microsoft Visual Studio\\2022\\Community\\Common7\\IDE\\devenv.exe",
        "C:\\Program Files\\Microsoft Visual Studio\\2022\\Enterprise\\Common7\\IDE\\devenv.exe",
        "C:\\Program Files (x86)\\Microsoft Visual Studio\\2019\\Professional\\Common7\\IDE\\devenv.exe",
        "C:\\Program Files (x86)\\Microsoft Visual Studio\\2019\\Community\\Common7\\IDE\\devenv.exe",
        "C:\\Program Files (x86)\\Microsoft Visual Studio\\2019\\Enterprise\\Common7\\IDE\\devenv.exe"
      };
      // Unlike the other tools, the PATH lookup uses "devenv" with no extension, and the template
      // needs the -diff switch.
      return GetDiffToolParameters("Visual Studio", "devenv", "-diff $1 $2", probingPaths);
    }

    [CanBeNull]
    private KnownDiffToolParameters GetBeyondCompareParameters() {
      var probingPaths = new[] {
        "C:\\Program Files\\Beyond Compare 4\\BCompare.exe", "C:\\Program Files (x86)\\Beyond Compare 4\\BCompare.exe",
        "C:\\Program Files\\Beyond Compare 3\\BCompare.exe", "C:\\Program Files (x86)\\Beyond Compare 3\\BCompare.exe"
      };
      return GetDiffToolParameters("Beyond Compare", "BCompare.exe", "$1 $2", probingPaths);
    }

    [CanBeNull]
    private KnownDiffToolParameters GetWinMergeParameters() {
      var probingPaths = new[] {
        "C:\\Program Files\\WinMerge\\WinMergeU.exe", "C:\\Program Files (x86)\\WinMerge\\WinMergeU.exe"
      };
      return GetDiffToolParameters("WinMerge", "WinMergeU.exe", "$1 $2", probingPaths);
    }

    [CanBeNull]
    private KnownDiffToolParameters GetP4MergeParameters() {
      var probingPaths = new[] {
        "C:\\Program Files\\Perforce\\p4merge.exe", "C:\\Program Files (x86)\\Perforce\\p4merge.exe"
      };
      return GetDiffToolParameters("P4Merge", "p4merge.exe", "$1 $2", probingPaths);
    }

    [CanBeNull]
    private KnownDiffToolParameters GetMeldParameters() {
      var probingPaths = new[] {
        "C:\\Program Files\\Meld\\Meld.exe", "C:\\Program Files (x86)\\Meld\\Meld.exe"
      };
      return GetDiffToolParameters("Meld", "Meld.exe", "$1 $2", probingPaths);
    }

    [CanBeNull]
    private KnownDiffToolParameters GetDiffToolParameters(string diffToolName, string fileName, string commandLineArguments, params string[] probingPaths) {
      // Null or empty paths count as missing before the file system is touched.
      bool Exists(FileSystemPath path) => !path.IsNullOrEmpty() && path.ExistsFile;

      // The PATH lookup takes precedence. The fixed paths are tried in order only when the lookup
      // finds no existing file, and the first existing one wins.
      var result = EnvironmentVariablesUtil.TryFindInPath(fileName, LocalInteractionContext.Instance).ToNativeFileSystemPath();

      if (!Exists(result)) {
        foreach (var path in probingPaths) {
          result = FileSystemPath.TryParse(path);
          if (Exists(result)) {
            break;
          }
        }

        // This is reached when the loop finishes. After a full miss, result holds the last parsed
        // candidate, so it is checked again before giving up.
        if (!Exists(result))
          return null;
      }
      return new KnownDiffToolParameters(diffToolName, result, commandLineArguments);
    }

    /// <summary>
    /// Applies the same argument check as the dialog, plus a non-empty, absolute path to an
    /// existing file. Unlike DiffToolPathValidationRule, it does not compare the text against the
    /// parsed full form.
    /// </summary>
    private bool IsValid(FileSystemPath diffToolPath, string commandLineArguments) {
      return !diffToolPath.IsNullOrEmpty()
             && diffToolPath.IsAbsolute
             && diffToolPath.ExistsFile
             && DiffToolCommandLineArguments.IsValidDiffToolArguments(commandLineArguments, out var _);
    }
  }
}
