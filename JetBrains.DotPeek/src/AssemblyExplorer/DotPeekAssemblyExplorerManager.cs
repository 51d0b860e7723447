/*
 * Drives the assembly explorer at startup and whenever another instance passes arguments on. Once
 * a queued read lock runs, the constructor loads the explorer descriptor, opens files and assembly
 * lists from the command line, navigates to a requested symbol, subscribes to parameters added
 * later, and loads default framework assemblies when the tree has no persistent children. The flag
 * myNeedToSelectFirstElement is shared by these steps: opening files or selecting a symbol clears
 * it, and the first tree node is selected at the end only when the flag is still set. Files ending
 * in .dpl are treated as saved assembly lists, and every other path is added as an assembly.
 */
using System;
using System.Linq;
using JetBrains.Annotations;
using JetBrains.Application.Hosting;
using JetBrains.Application.platforms;
using JetBrains.Application.Threading;
using JetBrains.Application.UI.Progress;
using JetBrains.Application.UI.ToolWindowManagement;
using JetBrains.Application.changes;
using JetBrains.Application.Settings;
using JetBrains.Application.UI.Actions.ActionManager;
using JetBrains.DataFlow;
using JetBrains.DotPeek.CommandLine;
using JetBrains.DotPeek.Utils;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.Model2.Assemblies.Impl;
using JetBrains.ProjectModel.Model2.Assemblies.Interfaces;
using JetBrains.ReSharper.ExternalSources.AssemblyExplorer;
using JetBrains.ReSharper.ExternalSources.AssemblyExplorer.Comparers;
using JetBrains.ReSharper.ExternalSources.AssemblyExplorer.ExplorerNodesModel.Core;
using JetBrains.ReSharper.ExternalSources.AssemblyExplorer.ExplorerNodesModel.NodeSearchProviders;
using JetBrains.ReSharper.ExternalSources.AssemblyExplorer.ExplorerNodesModel.Persistence;
using JetBrains.ReSharper.ExternalSources.AssemblyExplorer.Navigation;
using JetBrains.ReSharper.Feature.Services;
using JetBrains.ReSharper.Psi;
using JetBrains.ReSharper.Psi.Caches;
using JetBrains.ReSharper.Psi.Files;
using JetBrains.ReSharper.Psi.Modules;
using JetBrains.Util;
using JetBrains.Util.Logging;

namespace JetBrains.DotPeek.AssemblyExplorer
{
  [SolutionComponent]
  public class DotPeekAssemblyExplorerManager : ReSharper.ExternalSources.AssemblyExplorer.AssemblyExplorerManager
  {
    private readonly DotPeekCommandLine myDotPeekCommandLine;
    private readonly AssemblyCollection myAssemblyCollection;
    private readonly FrameworkLocationService myFrameworkLocationService;
    /// <summary>
    /// Cleared by OpenAssembliesFromCommandLine and SelectAssemblyFromCommandLine, and set again
    /// when default assemblies fill an empty tree.
    /// </summary>
    private bool myNeedToSelectFirstElement = true;

    public DotPeekAssemblyExplorerManager(Lifetime lifetime, ISolution solution, ToolWindowManager toolWindowManager,
                                          AssemblyExplorerToolWindowDescriptor toolWindowDescriptor, IShellLocks shellLocks,
                                          IPsiFiles psiFiles, IPsiModules psiModules, IPsiCachesState psiCaches,
                                          JetBrains.Application.DataContext.DataContexts dataContexts,
                                          AssemblyExplorerPersistence assemblyExplorerPersistence, ExplorerModelManager explorerModelManager,
                                          ChangeManager changeManager, UITaskExecutor uiTaskExecutor, ISettingsStore settingsStore,
                                          IActionManager actionManager, IAssemblyExplorerComparerProvider assemblyExplorerComparerProvider,
                                          PersistentModelManager persistentModelManager, SolutionFeaturePartsContainer parts,
                                          ElementSearchCache elementSearchCache, DotPeekCommandLine dotPeekCommandLine,
                                          AssemblyCollection assemblyCollection,
                                          JetBrains.Standalone.TabWell.StdApplicationUI.Docking.ActiProLayoutManager layoutManager,
                                          IAssemblyExplorerFactory assemblyExplorerFactory,
                                          FrameworkLocationService frameworkLocationService)
      : base(lifetime, solution, toolWindowManager, toolWindowDescriptor, shellLocks, psiFiles, psiModules, psiCaches, dataContexts, assemblyExplorerPersistence, 
      explorerModelManager, changeManager, uiTaskExecutor, settingsStore, actionManager, assemblyExplorerComparerProvider, persistentModelManager, parts, 
      elementSearchCache, assemblyExplorerFactory)
    {
      myDotPeekCommandLine = dotPeekCommandLine;
      myAssemblyCollection = assemblyCollection;
      myFrameworkLocationService = frameworkLocationService;

      // The startup work is queued under a read lock tied to the manager's lifetime rather than
      // run inline; the steps keep this order because each later step reads what the earlier ones
      // leave.
      this.myShellLocks.QueueReadLock(this.myLifetime, "Open", (Action) (() =>
      {
        // The descriptor is loaded first, with the command line's ClearAssemblyList flag, so the
        // model exists before any files are added to it.
        EnsureAssemblyExplorerDescriptor(myLifetime, myDotPeekCommandLine.ClearAssemblyList).ImmediateLoad();

        OpenAssembliesFromCommandLine();
        SelectAssemblyFromCommandLine();
        
        // For the rest of the lifetime, parameters added later, such as those passed on by a
        // second instance, go through AddCommandLineParameterFromSecondInstance.
        myDotPeekCommandLine.AdviseParametersAdd(myLifetime, AddCommandLineParameterFromSecondInstance);
        // This is checked after the command-line files are added, so the framework defaults load
        // only when nothing else has filled the tree.
        if (AssemblyExplorerModel.Root.PersistentChildren.IsEmpty())
        {
          ResetVisibleAssemblies();          
          myNeedToSelectFirstElement = true;
        }
        // The tool window is opened only when it isn't open already and the layout has no other
        // window open.
        if (Opened == null && !layoutManager.HasOpenedWindows())
          Open();
        // Selecting the first item needs an opened window, so it is skipped when the window stayed
        // closed.
        if (myNeedToSelectFirstElement && Opened != null)
          SelectFirstItem();
      }));
    }

    /// <summary>
    /// Forces a tree update so the first persistent child exists as a node, then queues the
    /// navigation to it under a separate read lock.
    /// </summary>
    private void SelectFirstItem()
    {
      Opened.Descriptor.ImmediateTreeUpdate();
      myShellLocks.QueueReadLock(myLifetime, "SelectFirstItem", (Action) (() =>
      {
        var firstChild = Opened.Descriptor.AssemblyExplorerModel.Root.PersistentChildren.FirstOrDefault();
        if (firstChild != null)
          NavigateToAssemblyExplorer(firstChild);
      }));
    }

    /// <summary>
    /// Handles one parameter added by another instance and ignores acknowledgement events, empty
    /// values, paths that don't parse and files that don't exist.
    /// </summary>
    private void AddCommandLineParameterFromSecondInstance(AddRemoveIndexEventArgs<CommandLineParameter> args)
    {
      if (args.IsAcknowledging)
        return;

      var value = args.Value.Value;
      if (string.IsNullOrEmpty(value))
        return;
      var filePath = FileSystemPath.TryParse(value, FileSystemPathInternStrategy.NO);
      if (filePath == FileSystemPath.Empty)
        return;
      // A relative path is resolved against the startup directory: for example, lib\a.dll with a
      // startup directory of C:\work becomes C:\work\lib\a.dll.
      if (!filePath.IsAbsolute)
        filePath = myDotPeekCommandLine.StartupDirectory.Combine(filePath.FullPath);
      if (!filePath.ExistsFile)
        return;
      // A .dpl file is loaded as an assembly list, and any other file is added as an assembly.
      if (filePath.ExtensionWithDot.Equals(".dpl"))
      {
        LoadAssemblyList(filePath);
        return;
      }
      AddItemsByPath(new[] {filePath});
    }

    /// <summary>
    /// Splits the startup files: every path that isn't .dpl is added as an assembly, and only the
    /// last .dpl path is loaded as a list. For a.dpl, x.dll, b.dpl, only b.dpl is loaded and then
    /// x.dll is added.
    /// </summary>
    private void OpenAssembliesFromCommandLine()
    {
      var initialFilesToOpen = myDotPeekCommandLine.FilesToOpen;
      if (initialFilesToOpen.Length == 0)
        return;
      var filesToOpen = initialFilesToOpen
        .Where(x => !x.ExtensionWithDot.Equals(".dpl"))
        .ToArray();
      // Null when no .dpl file was given; LoadAssemblyList does nothing with null.
      var assemblyListPath = initialFilesToOpen.LastOrDefault(x => x.ExtensionWithDot.Equals(".dpl"));
      
      LoadAssemblyList(assemblyListPath);
      AddItemsByPath(filesToOpen);
      // Clears first-item selection whenever any startup file was given, even if no list was among
      // them.
      myNeedToSelectFirstElement = false;
    }

    /// <summary>
    /// Resolves the SelectKey string to a declared element. When the pointer names an assembly that
    /// isn't loaded yet, the callback adds that path, reloads the descriptor and returns the file
    /// from the assembly collection so that resolution can go on.
    /// </summary>
    private void SelectAssemblyFromCommandLine()
    {
      var selectedEntityKey = myDotPeekCommandLine.SelectKey;
      if (string.IsNullOrEmpty(selectedEntityKey))
        return;
      if (Opened == null)
        Open();
      Opened.Descriptor.ImmediateLoad();
      var element = CodePointerUtil.GetDeclaredElementByPointer(mySolution, selectedEntityKey,
        path =>
        {
          AddItemsByPath(new[] { path });
          Opened.Descriptor.ImmediateLoad();
          return myAssemblyCollection.GetFileByLocation(path);
        });
      // The descriptor is loaded again and the tree updated so that nodes for assemblies added by
      // the callback exist before the node is located.
      Opened.Descriptor.ImmediateLoad();
      Opened.Descriptor.ImmediateTreeUpdate();
      // Navigation happens only for type members, but any non-empty key still clears first-item
      // selection.
      if (element is ITypeMember)
        AssemblyExplorerNavigationUtil.LocateAndNavigateToNode(element, element.GetSolution());
      myNeedToSelectFirstElement = false;
    }

    /// <summary>
    /// Opens the window if needed, then reads the list file into the opened explorer model.
    /// Logger.CatchSilent swallows any exception from reading or parsing, so a bad list doesn't
    /// stop startup.
    /// </summary>
    private void LoadAssemblyList([CanBeNull] FileSystemPath assemblyListPath)
    {
      if (assemblyListPath != null)
      {
        if (Opened == null)
          Open();
        Logger.CatchSilent(() =>
                           assemblyListPath.ReadTextStream(
                             sr => myAssemblyExplorerPersistence.LoadModelFromTextReader(Opened.Descriptor.AssemblyExplorerModel, sr)));
      }
    }

    /// <summary>
    /// Clears the model and fills it with six core libraries from the .NET Framework 4.0 directory,
    /// falling back to 2.0 when 4.0 isn't found.
    /// </summary>
    private void ResetVisibleAssemblies()
    {
      var frameworkPath = myFrameworkLocationService.Current.Value.GetNetFrameworkDirectory(new Version(4, 0));

      if (FileSystemPathEx.IsNullOrEmpty(frameworkPath))
        frameworkPath = myFrameworkLocationService.Current.Value.GetNetFrameworkDirectory(new Version(2, 0));

      FileSystemPath[] pathsToAssemblies = FileSystemPathEx.IsNullOrEmpty(frameworkPath) ?
        null:
        new[]
        {
          frameworkPath.Combine("mscorlib.dll"),
          frameworkPath.Combine("System.dll"),
          frameworkPath.Combine("System.Core.dll"),
          frameworkPath.Combine("System.Xml.dll"),
          frameworkPath.Combine("System.Data.dll"),
          frameworkPath.Combine("System.Web.dll"),
        };

      // The model is cleared even when no framework directory exists, which leaves the tree empty;
      // the null-conditional skips the clear when there is no model.
      AssemblyExplorerModel?.Root.Clear();
      if (pathsToAssemblies == null)
        return;
      AddItemsByPath(pathsToAssemblies);
    }
  }
}
