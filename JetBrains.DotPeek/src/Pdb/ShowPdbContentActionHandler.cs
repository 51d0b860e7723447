/*
 * A menu action that shows a PDB's content as XML for the selected assembly. GetPdbInfo turns
 * exactly one selected assembly-file node into a PdbInfo using the solution's PdbCache. Update
 * enables the action only when that lookup gives a non-null result. Execute repeats the lookup and
 * navigates through PdbXmlNavigationProvider, which writes and opens the XML.
 */
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Annotations;
using JetBrains.Application.DataContext;
using JetBrains.UI.ActionsRevised;
using JetBrains.IDE.TreeBrowser;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.DataContext;
using JetBrains.ReSharper.Feature.Services.ExternalSources.Pdb;
using JetBrains.ReSharper.Feature.Services.ExternalSources.Pdb.Cache;
using JetBrains.ReSharper.Feature.Services.Navigation;
using JetBrains.DotPeek.ExplorerNodesModel.Nodes;
using System.Linq;

namespace JetBrains.DotPeek.Pdb
{
  [Action("Show PDB Content", Id = 4748)]
  [InternalAction]
  public class ShowPdbContentActionHandler : IExecutableAction
  {
    [CanBeNull]
    private PdbInfo GetPdbInfo(IDataContext context)
    {
      var items = context.GetData(TreeModelBrowser.TREE_MODEL_NODES);
      // A missing selection, an empty one or more than one node all disable the action.
      if (items == null || items.Count != 1)
        return null;
      var fileNode = items.First().DataValue as IAssemblyFileNode;
      if (fileNode == null)
        return null;
      var assemblyFile = fileNode.GetAssemblyFile();
      if (assemblyFile == null)
        return null;
      var solution = context.GetData(ProjectModelDataConstants.SOLUTION);
      if (solution == null)
        return null;
      var pdbCache = solution.GetComponent<PdbCache>();
      // Whatever the cache returns for this assembly, including null, decides whether the action
      // is enabled.
      return pdbCache[assemblyFile];
    }

    public bool Update(IDataContext context, ActionPresentation presentation, DelegateUpdate nextUpdate)
    {
      return GetPdbInfo(context) != null;
    }

    public void Execute(IDataContext context, DelegateExecute nextExecute)
    {
      var solution = context.GetData(ProjectModelDataConstants.SOLUTION);
      if (solution == null)
        return;
      var navigationManager = solution.GetComponent<NavigationManager>();
      var pdbInfo = GetPdbInfo(context);
      if (pdbInfo == null)
        return;
      navigationManager.Navigate<PdbXmlNavigationProvider, PdbInfo>(pdbInfo, NavigationOptions.FromDataContext(context, "PdbXml"));
    }
  }
}
