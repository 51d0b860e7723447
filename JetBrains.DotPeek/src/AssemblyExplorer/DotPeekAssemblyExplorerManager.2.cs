/*
 * Fills and drives the assembly explorer at startup from the command line, later command-line
 * parameters and default framework assemblies. On creation, AutoOpenOnStartup starts
 * OpenOnStartupAsync, which loads the explorer descriptor on the main dispatcher. It then loads
 * .dpl assembly lists, adds the other files and navigates to a requested element. Parameters from
 * a second instance are handled the same way. myNeedToSelectFirstElement is shared across these
 * steps and decides whether the first root node is selected at the end.
 */
using JetBrains.Annotations;
using JetBrains.Application.DataContext;
using JetBrains.Application.Hosting;
using JetBrains.Application.Settings;
using JetBrains.Application.Threading;
using JetBrains.Application.Threading.GroupingEvents;
using JetBrains.Application.Threading.Tasks;
using JetBrains.Application.UI.ActionsRevised;
using JetBrains.Application.UI.ActionsRevised.Intents;
using JetBrains.Application.UI.Components;
using JetBrains.Application.UI.Progress;
using JetBrains.Application.UI.ToolWindowManagement;
using JetBrains.Application.changes;
using JetBrains.Application.platforms;
using JetBrains.Application.UI.Actions.ActionManager;
using JetBrains.DataFlow;
using JetBrains.DotPeek.CommandLine;
using JetBrains.DotPeek.Utils;
using JetBrains.Lifetimes;
using JetBrains.PsiFeatures.UIInteractive.Features.ExternalSources.AssemblyExplorer;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.DataContext;
using JetBrains.ProjectModel.Model2.Assemblies.Impl;
using JetBrains.ProjectModel.Platforms;
using JetBrains.Platform.RdFramework;
using JetBrains.ProjectModel.UI.Extensions;
using JetBrains.ProjectModel.UI.ProjectMfs;
using JetBrains.ReSharper.ExternalSources.AssemblyExplorer;
using JetBrains.ReSharper.ExternalSources.AssemblyExplorer.Comparers;
using JetBrains.ReSharper.ExternalSources.AssemblyExplorer.ExplorerNodesModel.Core;
using JetBrains.ReSharper.ExternalSources.AssemblyExplorer.ExplorerNodesModel.Persistence;
using JetBrains.ReSharper.Feature.Services;
using JetBrains.ReSharper.ExternalSources.AssemblyExplorer.ExplorerNodesModel.SearchProviders;
using JetBrains.ReSharper.ExternalSources.AssemblyExplorer.ExplorerNodesModel.Core.TypeInformation;
using JetBrains.ReSharper.Psi;
using JetBrains.ReSharper.Psi.Caches;
using JetBrains.ReSharper.Psi.Files;
using JetBrains.ReSharper.Psi.Modules;
using JetBrains.Threading;
using JetBrains.UI.PopupLayout;
using JetBrains.UI.StdApplicationUI;
using JetBrains.Util;
using JetBrains.Util.Logging;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Xml;
using JetBrains.Collections;
using JetBrains.DotPeek.Application;
using JetBrains.ReSharper.ExternalSources.AssemblyExplorer.ExplorerNodesModel;
using JetBrains.ReSharper.ExternalSources.AssemblyExplorer.ExplorerNodesModel.TypesHierarchy;
using JetBrains.ReSharper.ExternalSources.AssemblyExplorer.Navigation;

#pragma warning disable 0067

namespace JetBrains.DotPeek.AssemblyExplorer
{
  [SolutionComponent]
  public class DotPeekAssemblyExplorerManager : AssemblyExplorerManagerUI
  {
    private readonly DotPeekCommandLine myDotPeekCommandLine;
    private readonly FrameworkLocationService myFrameworkLocationService;
    /// <summary>
    /// Starts true, is cleared when the command line opens files or gives a select key, and is set
    /// back to true when default assemblies are loaded.
    /// </summary>
    private bool myNeedToSelectFirstElement = true;
    private readonly AssemblyCollection myAssemblyCollection;

    /// <summary>
    /// Created on demand, its constructor starts startup loading without awaiting it, so
    /// instantiation is not blocked by the load.
    /// </summary>
    [SolutionComponent(Instantiation.DemandAnyThreadUnsafe)]
    public sealed class AutoOpenOnStartup
    {
      public AutoOpenOnStartup(DotPeekAssemblyExplorerManager manager)
      {
        manager.OpenOnStartupAsync().NoAwait();
      }
    }

    public DotPeekAssemblyExplorerManager(Lifetime lifetime, [NotNull] ILogger logger, ISolution solution,
      ToolWindowManager toolWindowManager, AssemblyExplorerToolWindowDescriptor toolWindowDescriptor,
      IShellLocks shellLocks, IPsiFiles psiFiles, IPsiModules psiModules, IPsiCachesState psiCachesState,
      DataContexts dataContexts,
      AssemblyExplorerPersistence assemblyExplorerPersistence, ExplorerModelManager explorerModelManager,
      ChangeManager changeManager,
      AsyncCommitService commitService, UITaskExecutor uiTaskExecutor,
      IUIApplication uiApplication, ISettingsStore settingsStore, IActionManager actionManager,
      IAssemblyExplorerComparerProvider assemblyExplorerComparerProvider,
      PersistentModelManager persistentModelManager,
      SolutionFeaturePartsContainer parts, ElementSearchCache elementSearchCache, DotPeekCommandLine dotPeekCommandLine,
      AssemblyCollection assemblyCollection, FrameworkLocationService frameworkLocationService,
      AssemblyExplorerDescriptorSettings assemblyExplorerDescriptorSettings,
      [NotNull] IGroupingEventFactory groupingEventFactory)
      : base(
        lifetime, logger, solution, shellLocks, psiFiles, psiModules, psiCachesState, commitService,
        assemblyExplorerPersistence,
        explorerModelManager, changeManager,
        uiTaskExecutor, uiApplication, settingsStore,
        actionManager, assemblyExplorerComparerProvider, persistentModelManager, parts, elementSearchCache,
        groupingEventFactory, toolWindowManager,
        toolWindowDescriptor, dataContexts, assemblyExplorerDescriptorSettings)
    {
      myDotPeekCommandLine = dotPeekCommandLine;
      myAssemblyCollection = assemblyCollection;
      myFrameworkLocationService = frameworkLocationService;
    }

    private async Task OpenOnStartupAsync()
    {
      // Continues on the main dispatcher, where the descriptor and tree are loaded and updated.
      await myShellLocks.Tasks.YieldTo(myLifetime, Scheduling.MainDispatcher);
      // The command line's ClearAssemblyList flag is passed when the descriptor is ensured, and
      // loading is immediate so the emptiness check below sees the loaded model.
      EnsureAssemblyExplorerDescriptor(myLifetime, myDotPeekCommandLine.ClearAssemblyList).ImmediateLoad();

      // Yields to the main dispatcher again, so command-line handling runs after the descriptor
      // load.
      await myShellLocks.Tasks.YieldTo(myLifetime, Scheduling.MainDispatcher);
      OpenAssembliesFromCommandLine();
      SelectAssemblyFromCommandLine();

      // Later parameter additions go to AddCommandLineParameterFromSecondInstance for this
      // component's lifetime.
      myDotPeekCommandLine.AdviseParametersAdd(myLifetime, AddCommandLineParameterFromSecondInstance);

      if (CollectionUtil.IsEmpty(AssemblyExplorerModel.Root.PersistentChildren))
      {
        // if model is empty - need to load default mscorlib, System, System.Core, System.Xml, System.Data, System.Web 
        ResetVisibleAssemblies();
        // Set back to true so the defaults just added get selected, even if command-line handling
        // cleared the flag.
        myNeedToSelectFirstElement = true;
      }

      // Initial select

      if (!myNeedToSelectFirstElement)
        return;

      // Selection needs an opened explorer; with none, nothing is selected.
      if (Opened != null)
        SelectFirstItem();
    }

    /// <summary>
    /// Updates the tree at once, then under a queued read lock navigates to the first persistent
    /// root child; an empty root selects nothing.
    /// </summary>
    private void SelectFirstItem()
    {
      Opened.Descriptor.ImmediateTreeUpdate();
      myShellLocks.QueueReadLock(myLifetime, "SelectFirstItem",
        () =>
        {
          var first = Opened.Descriptor.AssemblyExplorerModel.Root.PersistentChildren.FirstOrDefault();
          if (first != null)
            NavigateToAssemblyExplorer(first);
        });
    }

    private void AddCommandLineParameterFromSecondInstance(AddRemoveIndexEventArgs<CommandLineParameter> args)
    {
      // Only non-acknowledging add events are handled.
      if (args.IsAcknowledging)
        return;

      string parameter = args.Value.Value;
      if (string.IsNullOrEmpty(parameter))
        return;

      // A parameter that parses to the empty path is ignored.
      FileSystemPath path = FileSystemPath.TryParse(parameter);
      if (path == FileSystemPath.Empty)
        return;

      // Relative paths resolve against the recorded startup directory, e.g. lib\A.dll with startup
      // directory C:\work becomes C:\work\lib\A.dll.
      if (!path.IsAbsolute)
        path = myDotPeekCommandLine.StartupDirectory.Combine(path.FullPath);

      if (!path.ExistsFile)
        return;

      // The comparison is ordinal and case-sensitive, so a file ending in .DPL is added as an
      // ordinary item rather than loaded as a list.
      if (path.ExtensionWithDot.Equals(".dpl"))
      {
        LoadAssemblyList(path);
        return;
      }

      AddItemsByPath(new[] {path});
    }

    private void OpenAssembliesFromCommandLine()
    {
      FileSystemPath[] fileSystemPaths = myDotPeekCommandLine.FilesToOpen;
      if (fileSystemPaths.Length == 0)
        return;

      // The list is loaded before the other files are added.
      var paths = fileSystemPaths.Where(x => !x.ExtensionWithDot.Equals(".dpl")).ToArray();
      // Only the last .dpl counts: for a.dll, x.dpl and y.dpl, y.dpl is loaded and a.dll is added.
      // With no .dpl, null is passed and LoadAssemblyList does nothing.
      var assemblyListPath = fileSystemPaths.LastOrDefault(x => x.ExtensionWithDot.Equals(".dpl"));
      LoadAssemblyList(assemblyListPath);

      AddItemsByPath(paths);
      // Any command-line file, including a lone .dpl, turns off the initial first-item selection.
      myNeedToSelectFirstElement = false;
    }

    private void SelectAssemblyFromCommandLine()
    {
      var key = myDotPeekCommandLine.SelectKey;
      if (string.IsNullOrEmpty(key))
        return;

      // Lookup and navigation both go through Opened.Descriptor, so the explorer must be open.
      if (Opened == null)
        Open();

      Opened.Descriptor.ImmediateLoad();
      // The callback receives an assembly path, adds it as an item, reloads the descriptor and
      // returns the matching file from the assembly collection.
      IDeclaredElement element = CodePointerUtil.GetDeclaredElementByPointer(mySolution, key, path =>
      {
        AddItemsByPath(new[] {path});
        Opened.Descriptor.ImmediateLoad();
        return myAssemblyCollection.GetFileByLocation(path.ToVirtualFileSystemPath());
      });
      // Load and tree update follow resolution, so nodes for assemblies added in the callback
      // exist before navigation.
      Opened.Descriptor.ImmediateLoad();
      Opened.Descriptor.ImmediateTreeUpdate();

      // Only type members are navigated to; any other result, including null, leaves the selection
      // as it is.
      if (element is ITypeMember typeMember)
        AssemblyExplorerNavigationUtil.LocateAndNavigateToNodeAsync(typeMember, typeMember.GetSolution(), true)
          .NoAwait();

      // A select key counts as an explicit choice even when nothing was found, so the first item
      // is not selected afterwards.
      myNeedToSelectFirstElement = false;
    }

    /// <summary>
    /// A null path is a no-op; otherwise the list is read into the opened explorer's model.
    /// </summary>
    private void LoadAssemblyList([CanBeNull] FileSystemPath assemblyListPath)
    {
      if (assemblyListPath != null)
      {
        if (Opened == null)
          Open();

        // Read or parse exceptions are caught by CatchSilent, so a bad list file does not
        // propagate to the caller.
        Logger.CatchSilent(() => assemblyListPath.ReadTextStream(sr =>
          myAssemblyExplorerPersistence.LoadModelFromTextReader(Opened.Descriptor.AssemblyExplorerModel, sr)));
      }
    }

    /// <summary>
    /// Replaces the root contents with six core assemblies from the .NET Framework 4.0 directory,
    /// or from 2.0 if no 4.0 directory is found.
    /// </summary>
    private void ResetVisibleAssemblies()
    {
      VirtualFileSystemPath frameworkPath = myFrameworkLocationService.Current.Value
        .GetNetFrameworkDirectory(new Version(4, 0));
      if (frameworkPath.IsNullOrEmpty())
        frameworkPath = myFrameworkLocationService.Current.Value.GetNetFrameworkDirectory(new Version(2, 0));

      VirtualFileSystemPath[] visibleAssemblies =
        frameworkPath.IsNullOrEmpty()
          ? null
          : new[]
          {
            frameworkPath.Combine("mscorlib.dll"),
            frameworkPath.Combine("System.dll"),
            frameworkPath.Combine("System.Core.dll"),
            frameworkPath.Combine("System.Xml.dll"),
            frameworkPath.Combine("System.Data.dll"),
            frameworkPath.Combine("System.Web.dll")
          };

      // The root is cleared even when no framework directory was found, leaving it empty; the null
      // check skips clearing when there is no model.
      AssemblyExplorerModel?.Root.Clear();
      if (visibleAssemblies == null)
        return;
      // Converted to native paths because AddItemsByPath takes FileSystemPath values.
      AddItemsByPath(visibleAssemblies.Select(t => t.ToNativeFileSystemPath()));
    }
  }
}
