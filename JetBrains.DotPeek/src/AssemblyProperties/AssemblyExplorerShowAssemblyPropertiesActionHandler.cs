/*
 * Opens assembly property windows for the assemblies selected in the assembly explorer tree.
 * Update and Execute both read the tree descriptor and the selected nodes from the data context.
 * The command is shown only when the descriptor is an AssemblyExplorerDescriptor and at least one
 * selected node is an assembly file node; otherwise it is hidden. Execute maps each such node to
 * its assembly file and then its assembly. Under a read lock it asks each assembly's
 * solution-level AssemblyPropertiesManager to open properties for the location of that assembly's
 * first file.
 */
using System.Linq;
using JetBrains.Application.DataContext;
using JetBrains.DotPeek.AssemblyProperties;
using JetBrains.DotPeek.Common.AssemblyProperties;
using JetBrains.DotPeek.PropertiesWindow.Properties;
using JetBrains.IDE.TreeBrowser;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.Model2.Assemblies.Interfaces;
using JetBrains.ReSharper.ExternalSources.AssemblyExplorer.Content;
using JetBrains.ReSharper.ExternalSources.AssemblyExplorer.ExplorerNodesModel.Nodes;
using JetBrains.TreeModels;
using JetBrains.UI.ActionsRevised;
using JetBrains.UI.ActionsRevised.Handlers;
using JetBrains.UI.TreeView;
using JetBrains.Util;
using JetBrains.ReSharper.Resources.Shell;

namespace JetBrains.DotPeek.AssemblyProperties
{
  [Action("Properties…", Id = 3134), InternalAction]
  public class AssemblyExplorerShowAssemblyPropertiesActionHandler : IExecutableAction
  {
    public bool Update(IDataContext context, ActionPresentation presentation, DelegateUpdate nextUpdate)
    {
      if (IsAvailable(context))
        return true;

      // Setting Visible to false removes the item from the menu instead of just disabling it when
      // nothing applicable is selected.
      presentation.Visible = false;
      return false;
    }

    public void Execute(IDataContext context, DelegateExecute nextExecute)
    {
      var descriptor = context.GetData(TreeModelBrowser.TREE_MODEL_DESCRIPTOR) as AssemblyExplorerDescriptor;
      if (descriptor == null)
        return;

      var nodes = context.GetData(TreeModelBrowser.TREE_MODEL_NODES);
      if (nodes == null)
        return;

      // Selected nodes whose data value is not an IAssemblyFileNode are dropped, so mixed
      // selections are handled.
      var aNode = nodes.SelectNotNull(node => node.DataValue as IAssemblyFileNode);

      // Nodes without an assembly file, and files without an assembly, are skipped; the array is
      // built before the read lock is taken.
      var assemblies = aNode.SelectNotNull(node => node.GetAssemblyFile()).SelectNotNull(file => file.Assembly).ToArray();
      // Reading each assembly's files and solution happens inside this read lock.
      using (ReadLockCookie.Create())
      {
        foreach (var assembly in assemblies)
        {
          // Only the first file's location is used; for an assembly with no files, FirstOrDefault
          // yields null and that null is passed on.
          var file = assembly.GetFiles().Select(f => f.Location).FirstOrDefault();
          assembly.GetSolution().GetComponent<AssemblyPropertiesManager>().OpenAssemblyProperties(file);
        }
      }
    }

    /// <summary>
    /// Repeats the checks from Execute but stops at finding any assembly file node; it does not
    /// resolve assemblies, so Execute may still find none to open.
    /// </summary>
    private bool IsAvailable(IDataContext context)
    {
      var descriptor = context.GetData(TreeModelBrowser.TREE_MODEL_DESCRIPTOR) as AssemblyExplorerDescriptor;
      if (descriptor == null)
        return false;

      var nodes = context.GetData(TreeModelBrowser.TREE_MODEL_NODES);
      if (nodes == null)
        return false;

      var result = nodes.SelectNotNull(node => node.DataValue as IAssemblyFileNode);

      return result.Any();
    }
  }
}
