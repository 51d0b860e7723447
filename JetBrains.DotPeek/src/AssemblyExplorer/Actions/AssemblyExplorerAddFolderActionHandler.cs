/*
 * Lets the user pick one folder and adds its path to the current solution's assembly explorer.
 * Update enables the action only when the data context carries a solution. Execute picks a folder
 * dialog by operating system version and passes the chosen path to
 * IAssemblyExplorerManager.AddItemsByPath. A cancelled dialog or an unparseable path ends the
 * action without changes.
 */
using System;
using JetBrains.ActionManagement;
using JetBrains.Application.DataContext;
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.DataContext;
using JetBrains.Util;
using Microsoft.WindowsAPICodePack.Dialogs;

namespace JetBrains.DotPeek.AssemblyExplorer.Actions
{
  [ActionHandler]
  public class AssemblyExplorerAddFolderActionHandler : IActionHandler
  {
    public bool Update(IDataContext context, ActionPresentation presentation, DelegateUpdate nextUpdate)
    {
      return context.GetData(DataConstants.SOLUTION) != null;
    }

    public void Execute(IDataContext context, DelegateExecute nextExecute)
    {
      var solution = context.GetData(DataConstants.SOLUTION);
      // Execute checks the solution again itself, so it returns quietly when the context has none.
      if (solution == null) return;

      var path = OpenFolder();
      // Null means the dialog was cancelled or the chosen name did not parse; nothing is added
      // then.
      if (path == null) return;

      var assemblyExplorerManager = solution.GetComponent<IAssemblyExplorerManager>();
      assemblyExplorerManager.AddItemsByPath(path);
    }

    private FileSystemPath OpenFolder()
    {
      // Major version 6 and above get the CommonOpenFileDialog folder picker; lower versions fall
      // back to the Windows Forms FolderBrowserDialog below.
      if (Environment.OSVersion.Version.Major >= 6)
      {
        // Modern version
        var ofd = new CommonOpenFileDialog
                    {
                      IsFolderPicker = true,
                      EnsurePathExists = true,
                      Multiselect = false,
                      AllowNonFileSystemItems = false
                    };
        CommonFileDialogResult result;
        result = ofd.ShowDialog();
        if (result != CommonFileDialogResult.Ok) return null;

        // The parsed path goes back to Execute, which stops on null.
        return FileSystemPath.TryParse(ofd.FileName);
      }

      var folderBrowser = new System.Windows.Forms.FolderBrowserDialog
                            {
                              Description = "Open Folder",
                              RootFolder = Environment.SpecialFolder.MyComputer
                            };

      // Show the FolderBrowserDialog.
      var openFolderResult = folderBrowser.ShowDialog();
      // Any result other than OK, including closing the dialog, yields null just as on the modern
      // branch.
      if (openFolderResult != System.Windows.Forms.DialogResult.OK) return null;

      var selectedPath = folderBrowser.SelectedPath;
      return FileSystemPath.TryParse(selectedPath);
    }
  }
}
