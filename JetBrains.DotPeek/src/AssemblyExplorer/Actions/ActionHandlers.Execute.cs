/*
 * Adds files to the assembly explorer tree, removes saved nodes from it, and pulls paths or
 * unloadable nodes out of its selection. Each part reads the solution or the selected tree nodes
 * from the data context and does nothing when that data is missing.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using JetBrains.Application.DataContext;
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.DotPeek.ExplorerNodesModel.Nodes;
using JetBrains.DotPeek.ExplorerNodesModel.Persistence;
using JetBrains.IDE.TreeBrowser;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.DataContext;
using JetBrains.TreeModels;
using JetBrains.Util;

namespace JetBrains.DotPeek.AssemblyExplorer.Actions
{
  public partial class AssemblyExplorerAddItemActionHandler
  {
    /// <summary>
    /// Asks for files of the kinds the tree takes and adds them to its root.
    /// </summary>
    public void Execute(IDataContext context, DelegateExecute nextExecute)
    {
      var solution = context.GetData(DataConstants.SOLUTION);
      if (solution == null) return;

      // If the filters were *.dll and *.exe, the filter becomes "Assemblies
      // (*.dll;*.exe)|*.dll;*.exe", so one string serves as both label and pattern.
      var extensions = string.Join(";", solution.GetComponent<PersistentModelManager>().GetSupportedExtensionFilters());
      using (var dialog = new OpenFileDialog { Multiselect = true, Filter = "Assemblies (" + extensions + ")|" + extensions })
      {
        if (dialog.ShowDialog() != DialogResult.OK) return;
        // Every chosen file goes to the manager in a single call.
        solution.GetComponent<IAssemblyExplorerManager>().AddItemsByPath(dialog.FileNames.Select(FileSystemPath.Parse));
      }
    }
  }

  public partial class AssemblyExplorerRemoveAssemblyNodesActionHandler
  {
    /// <summary>
    /// Takes the selected saved nodes out of the nodes that hold them.
    /// </summary>
    public void Execute(IDataContext context, DelegateExecute nextExecute)
    {
      var nodes = context.GetData(TreeModelBrowser.TREE_MODEL_NODES);
      if (nodes == null) return;

      // The selection is copied to a list first, so the removals run over a fixed set of nodes.
      foreach (var node in nodes.Select(n => n.DataValue).OfType<IPersistentNode>().ToList())
      {
        // A node whose parent cannot take removals stays where it is.
        var parent = node.Parent as IExtendablePersistentNode;
        if (parent != null)
          parent.RemoveChild(node);
      }
    }
  }

  public partial class AssemblyExplorerAddToRootAction
  {
    /// <summary>
    /// The files and folders of the selected nodes that lie below the root, not at it.
    /// </summary>
    private static IEnumerable<FileSystemPath> GetPaths(IEnumerable<TreeModelNode> nodes)
    {
      return nodes.Where(node => node.Parent != null).Select(node => node.DataValue).OfType<IFileSystemPathNode>().Select(node => node.Path);
    }
  }

  public abstract partial class AssemblyExplorerLoadUnloadNodeActionBase
  {
    private static IEnumerable<IUnloadablePersistentNode> GetUnloadableNodes(IDataContext context)
    {
      var nodes = context.GetData(TreeModelBrowser.TREE_MODEL_NODES);
      // A missing selection gives an empty sequence, so callers can enumerate without a null
      // check.
      return nodes == null ? EmptyList<IUnloadablePersistentNode>.InstanceList : nodes.Select(node => node.DataValue).OfType<IUnloadablePersistentNode>();
    }
  }
}
