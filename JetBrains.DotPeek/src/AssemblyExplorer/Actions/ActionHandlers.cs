/*
 * Decides when Assembly Explorer commands are enabled and runs the locate command. Each Update
 * reads the action's data context. Adding items needs an open solution, and removing needs a
 * selected persistent node in the Assembly Explorer tree. Locating needs a compiled type member or
 * a project file. Execute for locate checks the same two sources in order: it navigates to a
 * member directly, or to the assembly that the external sources service maps a project file to.
 */
using System.Linq;
using JetBrains.ActionManagement;
using JetBrains.Application.DataContext;
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.DotPeek.AssemblyExplorer.Content;
using JetBrains.DotPeek.AssemblyExplorer.Navigation;
using JetBrains.DotPeek.ExplorerNodesModel.Persistence;
using JetBrains.IDE.TreeBrowser;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.DataContext;
using JetBrains.ReSharper.Feature.Services.ExternalSources.Core;
using JetBrains.ReSharper.Psi;
using JetBrains.UI.ToolWindowManagement;
using JetBrains.Util;

namespace JetBrains.DotPeek.AssemblyExplorer.Actions
{
  [ActionHandler]
  public partial class AssemblyExplorerAddItemActionHandler : IActionHandler
  {
    /// <summary>
    /// Enabled whenever the context carries a solution; the presentation is left untouched.
    /// </summary>
    public bool Update(IDataContext context, ActionPresentation presentation, DelegateUpdate nextUpdate)
    {
      return context.GetData(DataConstants.SOLUTION) != null;
    }
  }

  [ActionHandler]
  public partial class AssemblyExplorerRemoveAssemblyNodesActionHandler : IActionHandler
  {
    public bool Update(IDataContext context, ActionPresentation presentation, DelegateUpdate nextUpdate)
    {
      // The as-cast yields null for any other tree descriptor, so the action only works in the
      // Assembly Explorer tree.
      var assemblyExplorerDescriptor = context.GetData(TreeModelBrowser.TREE_MODEL_DESCRIPTOR) as AssemblyExplorerDescriptor;
      if (assemblyExplorerDescriptor == null)
        return false;

      var nodes = context.GetData(TreeModelBrowser.TREE_MODEL_NODES);
      if (nodes == null)
        return false;

      // True if any selected node's data is persistent, so a mixed selection still enables
      // removal.
      return nodes.Any(node => node.DataValue is IPersistentNode);
    }
  }

  [ActionHandler]
  public class LocateInAssemblyExplorerActionHandler : IActionHandler
  {
    public bool Update(IDataContext context, ActionPresentation presentation, DelegateUpdate nextUpdate)
    {
      var element = context.GetData(JetBrains.ReSharper.Psi.Services.DataConstants.TYPE_OR_TYPE_MEMBER);
      if (element is JetBrains.ReSharper.Psi.ICompiledElement && element is JetBrains.ReSharper.Psi.ITypeMember)
        return true;

      // A missing element list counts as empty, which disables the action.
      var elements = context.GetData(DataConstants.PROJECT_MODEL_ELEMENTS) ?? EmptyArray<IProjectModelElement>.Instance;
      return elements.Any(x => x is IProjectFile);
    }

    public void Execute(IDataContext context, DelegateExecute nextExecute)
    {
      // A member selection takes priority over project files.
      var element = context.GetData(JetBrains.ReSharper.Psi.Services.DataConstants.TYPE_OR_TYPE_MEMBER) as JetBrains.ReSharper.Psi.ITypeMember;
      if (element != null)
      {
        var solution = element.GetSolution();
        NavigationUtil.LocateAndNavigateToNode(element, solution);
        return;
      }

      var elements = context.GetData(DataConstants.PROJECT_MODEL_ELEMENTS) ?? EmptyArray<IProjectModelElement>.Instance;
      var projectFile = elements.OfType<IProjectFile>().FirstOrDefault();
      if(projectFile != null)
      {
        var solution = projectFile.GetSolution();
        var mapping = solution
          .GetComponent<IExternalSourcesService>()
          .GetMapping(projectFile);
        // A file with no mapping to an assembly does nothing and shows no message.
        if (mapping != null)
        {
          NavigationUtil.LocateAndNavigateToNode(mapping.Assembly, solution);
        }
      }
    }
  }
}
