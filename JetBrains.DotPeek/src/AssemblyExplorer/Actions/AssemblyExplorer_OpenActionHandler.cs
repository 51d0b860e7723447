/*
 * Two actions that read and write the assembly explorer model as a .dpl list file. Both find the
 * solution's IAssemblyExplorerManager and require an opened explorer view, whose descriptor
 * supplies the model. They then show a file dialog starting in the user's documents folder and
 * pass a text stream to AssemblyExplorerPersistence for loading or saving. No solution, no opened
 * view or a cancelled dialog ends the action without change.
 */
using System.Windows.Forms;
using JetBrains.ActionManagement;
using JetBrains.Application.DataContext;
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.DotPeek.AssemblyExplorer.Content;
using JetBrains.IDE.TreeBrowser;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.DataContext;
using JetBrains.UI.TreeView;
using JetBrains.Util;
using OpenFileDialog = System.Windows.Forms.OpenFileDialog;

namespace JetBrains.DotPeek.AssemblyExplorer.Actions
{
  [ActionHandler]
  public class OpenAssemblyListActionHandler : IActionHandler
  {
    public bool Update(IDataContext context, ActionPresentation presentation, DelegateUpdate nextUpdate)
    {
      // Always enabled; a missing solution or closed view is only caught in Execute, where the
      // action then does nothing.
      return true;
    }

    public void Execute(IDataContext context, DelegateExecute nextExecute)
    {
      var solution = context.GetData(DataConstants.SOLUTION);
      if (solution == null) return;

      var componant = solution.GetComponent<IAssemblyExplorerManager>();
      var view = componant.Opened;
      if (view == null) return;

      OpenFileDialog openFileDialog = new OpenFileDialog();
      {
        openFileDialog.Filter = @"DotPeek Assembly List (*.dpl)|*.dpl";
        openFileDialog.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
      }

      if (openFileDialog.ShowDialog() != DialogResult.OK) return;

      var path = FileSystemPath.TryParse(openFileDialog.FileName);
      // A path that does not name an existing file is ignored rather than reported.
      if (path == null || !path.ExistsFile) return;

      // Loading goes into the opened view's model; how items already there are treated is up to
      // LoadModelFromTextReader.
      path.ReadTextStream(
        stream => solution.GetComponent<AssemblyExplorerPersistence>().LoadModelFromTextReader(view.Descriptor.AssemblyExplorerModel, stream));
    }
  }

  [ActionHandler]
  public class SaveAssemblyListActionHandler : IActionHandler
  {
    public bool Update(IDataContext context, ActionPresentation presentation, DelegateUpdate nextUpdate)
    {
      // Unlike opening, saving is enabled only when the context carries a solution.
      return context.CheckAllNotNull(DataConstants.SOLUTION);
    }

    public void Execute(IDataContext context, DelegateExecute nextExecute)
    {
      var solution = context.GetData(DataConstants.SOLUTION);
      if (solution == null) return;

      var componant = solution.GetComponent<IAssemblyExplorerManager>();
      var view = componant.Opened;
      if (view == null) return;

      // OverwritePrompt asks before replacing an existing file, and DefaultExt appends .dpl when
      // the typed name has no extension.
      SaveFileDialog saveFileDialog = new SaveFileDialog
        {
          OverwritePrompt = true,
          FileName = "mySession",
          DefaultExt = "dpl",
          Filter = @"DotPeek Assembly List (*.dpl)|*.dpl",
          InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal)
        };

      if (saveFileDialog.ShowDialog() != DialogResult.OK) return;

      var path = FileSystemPath.TryParse(saveFileDialog.FileName);
      if (path == null || path.IsEmpty) return;

      path.WriteTextStream(
        (writer => solution.GetComponent<AssemblyExplorerPersistence>().SaveModelToTextWriter(view.Descriptor.AssemblyExplorerModel,
          writer)));
    }
  }
}
