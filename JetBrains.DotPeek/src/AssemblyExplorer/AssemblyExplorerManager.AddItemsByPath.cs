using System.Collections.Generic;
using System.Linq;
using JetBrains.Application.Threading;
using JetBrains.Application.UI.Actions.ActionManager;
using JetBrains.DataFlow;
using JetBrains.DotPeek.AssemblyExplorer.Content;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.DataContext;
using JetBrains.ReSharper.Psi;
using JetBrains.UI.ActionSystem.ActionBar;
using JetBrains.UI.ToolWindowManagement;
using JetBrains.Util;

namespace JetBrains.DotPeek.AssemblyExplorer
{
  public partial class AssemblyExplorerManager
  {
    /// <summary>
    /// The tree (the descriptor and its model) is made here and kept in the settings; the window's explorer, which
    /// shows it, is made the first time the tool window is shown.
    /// </summary>
    private readonly AssemblyExplorerDescriptor myDescriptor;

    public AssemblyExplorerManager(Lifetime lifetime, ISolution solution, IShellLocks shellLocks, PlatformManager platformManager,
      ToolWindowManager toolWindowManager, AssemblyExplorerToolWindowDescriptor toolWindowDescriptor,
      IActionBarManager actionBarManager, IActionManager actionManager, AssemblyExplorerPersistence persistence)
    {
      myLifetime = lifetime;
      mySolution = solution;
      myShellLocks = shellLocks;
      myPlatformManager = platformManager;
      myDescriptor = new AssemblyExplorerDescriptor(lifetime, solution);
      persistence.RestoreAndKeepModel(lifetime, myDescriptor.AssemblyExplorerModel);
      // The assemblies and references selected in the tree, for the actions of the platform that work on them (Generate PDB).
      actionManager.DataContexts.RegisterDataRule(lifetime, "AssemblyExplorerSelectedAssemblies", DataConstants.PROJECT_MODEL_ELEMENTS, GetSelectedAssemblies);
      actionManager.DataContexts.RegisterDataRule(lifetime, "AssemblyExplorerSelectedReferences", DataConstants.PROJECT_MODEL_ELEMENTS, GetSelectedReferences);
      // The code elements selected in the tree, and the solution, for the actions that work on an element (Find Usages, Type Hierarchy, IL Viewer).
      actionManager.DataContexts.RegisterDataRule(lifetime, "AssemblyExplorerSelectedDeclaredElements", JetBrains.ReSharper.Psi.Services.DataConstants.DECLARED_ELEMENTS, GetSelectedDeclaredElements);
      actionManager.DataContexts.RegisterDataRule(lifetime, "AssemblyExplorerSolution", DataConstants.SOLUTION, GetSolution);

      myToolWindowClass = toolWindowManager.Classes[toolWindowDescriptor];
      myToolWindowInstance = myToolWindowClass.RegisterInstance(lifetime, "Assembly Explorer", null, (windowLifetime, instance) =>
      {
        myOpened = new AssemblyExplorer(windowLifetime, shellLocks, myDescriptor, actionBarManager, actionManager);
        windowLifetime.AddAction(() => myOpened = null);
        return myOpened.Control;
      });
    }

    /// <summary>
    /// Adds each file or folder to the root of the tree; one the root holds already is kept.
    /// </summary>
    public void AddItemsByPath(IEnumerable<FileSystemPath> paths)
    {
      myDescriptor.AssemblyExplorerTreeModel.GetOrAddNodesByPath(paths.ToArray());
    }

    public void AddItemsByPath(FileSystemPath path)
    {
      AddItemsByPath(new[] { path });
    }
  }
}
