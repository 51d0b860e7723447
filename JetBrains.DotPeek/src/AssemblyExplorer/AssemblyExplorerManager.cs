/*
 * Solution-level manager for the assembly explorer tool window. It shows the window, reports
 * whether it is active, passes full-update requests to the opened explorer's descriptor, resets
 * the listed assemblies to a default framework set, and focuses a given explorer node in the tree.
 * Most members work through myOpened, the explorer that is currently open, and its descriptor's
 * models. The private Get* helpers turn the tree nodes selected in a data context into assemblies,
 * assembly references or declared elements, and return null when nothing fits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.Application.DataContext;
using JetBrains.Application.Threading;
using JetBrains.DataFlow;
using JetBrains.DotPeek.AssemblyExplorer.Content;
using JetBrains.DotPeek.ExplorerNodesModel;
using JetBrains.DotPeek.ExplorerNodesModel.Nodes;
using JetBrains.IDE;
using JetBrains.IDE.TreeBrowser;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.Assemblies.Impl;
using JetBrains.ProjectModel.Model2.Assemblies.Interfaces;
using JetBrains.ReSharper.Psi;
using JetBrains.ReSharper.Psi.Caches;
using JetBrains.UI.TreeView;
using JetBrains.UI.ToolWindowManagement;
using JetBrains.Util;
using JetBrains.TreeModels;
using JetBrains.ActionManagement;

namespace JetBrains.DotPeek.AssemblyExplorer
{
  [SolutionComponent]
  public partial class AssemblyExplorerManager : IAssemblyExplorerManager
  {
    /// <summary>
    /// The explorer currently open. RequestFullUpdate and ResetVisibleAssemblies leave it alone
    /// while it is null.
    /// </summary>
    private AssemblyExplorer myOpened;
    private readonly Lifetime myLifetime;
    private readonly ISolution mySolution;
    private readonly IShellLocks myShellLocks;
    private readonly PlatformManager myPlatformManager;
    private readonly ToolWindowClass myToolWindowClass;
    private readonly ToolWindowInstance myToolWindowInstance;

    public void Open()
    {
      myToolWindowClass.Show(true);
    }

    public void RequestFullUpdate()
    {
      // With no explorer open there is nothing to refresh, so the request goes nowhere.
      if (myOpened != null)
        myOpened.Descriptor.RequestFullUpdate();
    }

    public bool IsActive
    {
      get
      {
        return myToolWindowInstance.Active.Value;
      }
    }

    public void ResetVisibleAssemblies()
    {
      // The default set is mscorlib plus five framework assemblies from the same directory as
      // mscorlib, six paths in all.
      PlatformInfo dotNetFrameworkInfo = myPlatformManager.GetDefaultPlatformInfo();
      FileSystemPath path = dotNetFrameworkInfo.MscorlibPath.Directory;
      
      FileSystemPath[] paths = {
        dotNetFrameworkInfo.MscorlibPath,
        path.Combine("System.dll"),
        path.Combine("System.Core.dll"),
        path.Combine("System.Xml.dll"),
        path.Combine("System.Data.dll"),
        path.Combine("System.Web.dll") };

      // The existing roots are cleared first, so the default set replaces what was listed instead
      // of joining it. With no explorer open, only the add step runs.
      if(Opened != null)
        Opened.Descriptor.AssemblyExplorerModel.Root.Clear();

      AddItemsByPath(paths);
    }

    public void NavigateToAssemblyExplorer(IExplorerNode explorerNode)
    {
      AssemblyExplorerTreeModel treeModel = myOpened.Descriptor.AssemblyExplorerTreeModel;
      List<TreeModelNode> pickedNodes = new List<TreeModelNode>();

      // Roots are searched one at a time. The first root that holds any node equal to explorerNode
      // wins, its first match is focused, and later roots are not searched. If no root matches,
      // nothing is focused.
      foreach(var node in treeModel.Roots)
      {
        AssemblyExplorerUtil.SearchRecursive(node, pickedNodes, treeModel, n => n.Equals(explorerNode));

        if(pickedNodes.Any())
        {
          myOpened.Actions.FocusOn(pickedNodes.FirstOrDefault());
          return;
        }
      }
    }

    public AssemblyExplorer Opened
    {
      get { return myOpened; }
    }

    [CanBeNull]
    private static IProjectModelElement[] GetSelectedAssemblies(IDataContext context)
    {
      IList<TreeModelNode> nodes = context.GetData(TreeModelBrowser.TREE_MODEL_NODES);
      // No selection, and a selection with no assembly file nodes, both give null rather than an
      // empty array.
      if (nodes == null || nodes.IsEmpty())
        return null;

      LocalList<IProjectModelElement> result = new LocalList<IProjectModelElement>();
      foreach (TreeModelNode node in nodes)
      {
        // Nodes of other kinds are skipped, and so are assembly file nodes whose file can't be
        // resolved.
        IAssemblyFileNode assemblyFileNode = node.DataValue as IAssemblyFileNode;
        if (assemblyFileNode != null)
        {
          IAssemblyFile assemblyFile = assemblyFileNode.GetAssemblyFile();
          if (assemblyFile != null)
            result.Add(assemblyFile.Assembly);
        }
      }

      return result.Count == 0 ? null : result.ToArray();
    }

    [CanBeNull]
    private static IProjectModelElement[] GetSelectedReferences(IDataContext context)
    {
      IList<TreeModelNode> nodes = context.GetData(TreeModelBrowser.TREE_MODEL_NODES);
      if (nodes == null || nodes.IsEmpty())
        return null;

      LocalList<IProjectModelElement> result = new LocalList<IProjectModelElement>();
      foreach (TreeModelNode node in ((IList<TreeModelNode>) nodes))
      {
        AssemblyReferenceNode assemblyReferenceNode = node.DataValue as AssemblyReferenceNode;
        if (assemblyReferenceNode != null)
        {
          // Only reference nodes that carry a reference contribute, and the reference itself is
          // returned as the project model element.
          IAssemblyToAssemblyReference assemblyToAssemblyReference = assemblyReferenceNode.Reference;
          if (assemblyToAssemblyReference != null)
            result.Add(assemblyToAssemblyReference);
        }
      }

      return result.Count == 0 ? null : result.ToArray();
    }

    [CanBeNull]
    private static ICollection<IDeclaredElement> GetSelectedDeclaredElements(IDataContext context)
    {
      IList<TreeModelNode> nodes = context.GetData(TreeModelBrowser.TREE_MODEL_NODES);
      if (nodes == null || nodes.IsEmpty())
        return null;

      LocalList<IDeclaredElement> result = new LocalList<IDeclaredElement>();
      foreach (TreeModelNode node in ((IList<TreeModelNode>) nodes))
      {
        DeclaredElementNode declaredElementNode = node.DataValue as DeclaredElementNode;
        if (declaredElementNode != null)
        {
          // Elements that no longer resolve to a valid declared element are skipped, so stale
          // nodes don't appear in the result.
          IDeclaredElement declaredElement = declaredElementNode.Envoy.GetValidDeclaredElement();
          if (declaredElement != null)
            result.Add(declaredElement);
        }
      }
      return result.Count == 0 ? null : result.ToArray();
    }

    [CanBeNull]
    private ISolution GetSolution(IDataContext context)
    {
      // The context is ignored, and the manager's own solution is always returned.
      return mySolution;
    }
  }
}
