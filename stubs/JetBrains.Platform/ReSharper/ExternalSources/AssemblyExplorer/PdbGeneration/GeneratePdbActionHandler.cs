// Stand-in for the platform's "Generate PDB" action: the PDBs of the assemblies selected (the context's project model
// elements) are written through the solution's PDB generation manager into a folder that the user picks. An assembly
// whose debug directory has no CodeView entry names no PDB for a debugger to ask for: it is refused with a message.
using System.Linq;
using System.Windows.Forms;
using JetBrains.Application.DataContext;
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Metadata.Debug.Pdb;
using JetBrains.ProjectModel.DataContext;
using JetBrains.ProjectModel.Model2.Assemblies.Interfaces;
using JetBrains.ReSharper.Feature.Services.ExternalSources.CSharp.Pdb;
using JetBrains.Util;
using MessageBox = JetBrains.Util.MessageBox;

namespace JetBrains.ReSharper.ExternalSources.AssemblyExplorer.PdbGeneration
{
  [Action("Generate PDB")]
  public class GeneratePdbActionHandler : IExecutableAction
  {
    internal static IAssemblyFile[] GetAssemblyFiles(IDataContext context)
      => (context.GetData(DataConstants.PROJECT_MODEL_ELEMENTS) ?? new ProjectModel.IProjectModelElement[0])
        .OfType<IAssembly>().SelectMany(assembly => assembly.GetFiles()).ToArray();

    public bool Update(IDataContext context, ActionPresentation presentation, DelegateUpdate nextUpdate)
      => context.GetData(DataConstants.SOLUTION) != null && GetAssemblyFiles(context).Any();

    public void Execute(IDataContext context, DelegateExecute nextExecute)
    {
      var solution = context.GetData(DataConstants.SOLUTION);
      if (solution == null) return;
      var files = GetAssemblyFiles(context).ToLookup(file => PdbUtils.GetPdbSignature(file.Location) != null);
      foreach (var file in files[false])
        MessageBox.ShowError(string.Format("{0} has no CodeView entry in its debug directory, so no PDB can be generated for it.", file.Location.Name), "Generate PDB");
      if (!files[true].Any()) return;

      FileSystemPath folder;
      using (var dialog = new FolderBrowserDialog { Description = "Folder for the generated PDB files" })
      {
        if (dialog.ShowDialog() != DialogResult.OK || (folder = FileSystemPath.TryParse(dialog.SelectedPath)) == null) return;
      }
      var manager = solution.GetComponent<PdbGenerationManager>();
      foreach (var file in files[true])
        manager.Export(file, folder.Combine(file.Location.NameWithoutExtension + ".pdb"));
    }
  }
}
