// Stand-in for the platform's "Compare Assemblies" action: an item of the program's menus. The two assemblies selected (the
// context's project model elements) are decompiled whole, each into one C# file of the solution's decompilation cache, and the
// two files are handed to the product's diff navigator, which starts the diff tool.
using System.Linq;
using JetBrains.Application.DataContext;
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;
using JetBrains.ProjectModel.DataContext;
using JetBrains.ReSharper.ExternalSources.AssemblyExplorer.PdbGeneration;
using JetBrains.ReSharper.ExternalSources.MetadataViewer;
using JetBrains.ReSharper.Feature.Services.Navigation;
using JetBrains.ReSharper.Psi.Impl;

namespace JetBrains.ReSharper.ExternalSources.AssemblyExplorer.Actions
{
  [Action("Compare Assemblies")]
  public class AssemblyDiffExplorerCompareActionHandler : IExecutableAction
  {
    public bool Update(IDataContext context, ActionPresentation presentation, DelegateUpdate nextUpdate)
      => context.GetData(DataConstants.SOLUTION) != null && GeneratePdbActionHandler.GetAssemblyFiles(context).Length == 2;

    public void Execute(IDataContext context, DelegateExecute nextExecute)
    {
      var solution = context.GetData(DataConstants.SOLUTION);
      var assemblies = GeneratePdbActionHandler.GetAssemblyFiles(context);
      if (solution == null || assemblies.Length != 2) return;
      var provider = solution.GetComponent<MetadataViewerNavigationProvider>();
      var files = assemblies.Select(file => provider.GetModuleFile((AssemblyPsiModule) file.Assembly.PsiModule)).ToArray();
      if (files.Contains(null)) return;
      solution.GetComponent<FileSystemPathDiffNavigator>().OpenDiff(new FileSystemPathNavigationPoint(files[0]), new FileSystemPathNavigationPoint(files[1]));
    }
  }
}
