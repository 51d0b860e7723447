/*
 * Runs the product's startup work once a dock site exists. It opens the Assembly Explorer, waits
 * for the UI dispatcher to go idle, and then, under a read lock, loads the assemblies and .dpl
 * assembly lists named on the command line. It can also navigate to a code pointer given with the
 * select key, and it selects the first tree node when nothing was opened. Parameters added to the
 * command line later go through AddCommandLineParameterFromSecondInstance, which either loads a
 * .dpl list or adds a single file.
 */
using System;
using System.Linq;
using System.Windows.Threading;
using ActiproSoftware.Windows.Controls.Docking;
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.DataFlow;
using JetBrains.DotPeek.Utils;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.Model2.Assemblies.Impl;
using JetBrains.ProjectModel.Model2.Assemblies.Interfaces;
using JetBrains.Application.Threading;
using JetBrains.DotPeek.AssemblyExplorer;
using JetBrains.DotPeek.AssemblyExplorer.Navigation;
using JetBrains.DotPeek.ExplorerNodesModel.Persistence;
using JetBrains.ReSharper.Psi;
using JetBrains.Threading;
using JetBrains.UI.Avalon;
using JetBrains.Standalone.TabWell.StdApplicationUI.Docking;
using JetBrains.UI.Standalone.Docking;
using JetBrains.Util;
using JetBrains.Util.Logging;

namespace JetBrains.DotPeek
{
  [SolutionComponent]
  public class DotPeekSolutionStartupActions
  {
    private readonly Lifetime myLifetime;
    private readonly IAssemblyExplorerManager myAssemblyExplorerManager;
    private readonly IShellLocks myShellLocks;
    private readonly ISolution mySolution;
    private readonly AssemblyCollection myAssemblyCollection;

    public DotPeekSolutionStartupActions(Lifetime lifetime, IAssemblyExplorerManager assemblyExplorerManager, IShellLocks shellLocks, ICommandLine commandLine, IActiProDockingManager dockingManager, ISolution solution, AssemblyCollection assemblyCollection)
    {
      myLifetime = lifetime;
      myAssemblyExplorerManager = assemblyExplorerManager;
      myShellLocks = shellLocks;
      mySolution = solution;
      myAssemblyCollection = assemblyCollection;

      // Runs StartupActions each time the DockSite property holds a non-null value while lifetime
      // lives; the working directory is read at that moment, so relative command-line paths
      // resolve against it.
      dockingManager.DockSite.ForEachValue_NotNull(lifetime, (lt, dockSite) => StartupActions(dockSite, commandLine, FileSystemUtil.GetCurrentDirectory()));
    }

    private void StartupActions(DockSite dockSite, ICommandLine commandLine, FileSystemPath workingDirectory)
    {
      // The work is nested three deep: open the explorer now or once locks allow, wait for the
      // dispatcher to reach ApplicationIdle, then take a read lock for the model reads below.
      myShellLocks.ExecuteOrQueue("OpenAE", () =>
      {
        myAssemblyExplorerManager.Open();
        dockSite.Dispatcher.BeginInvoke(DispatcherPriority.ApplicationIdle, () =>
        {
          myShellLocks.QueueReadLock(myLifetime, "Open", () =>
          {
            var treeIsEmpty = !OpenAndSelectAssemblies(commandLine, workingDirectory);

            // Subscribed only after the initial command line has been handled, so parameters added
            // afterwards are processed one at a time by AddCommandLineParameterFromSecondInstance.
            commandLine.Parameters.AddRemove.Advise_Add(myLifetime, AddCommandLineParameterFromSecondInstance);

            IExtendablePersistentNode rootNode = myAssemblyExplorerManager.Opened.Descriptor.AssemblyExplorerModel.Root;

            // A root with no persisted children gets the default visible assemblies and is treated
            // as empty, even if OpenAndSelectAssemblies returned true.
            if (rootNode.PersistentChildren.IsEmpty())
            {
              myAssemblyExplorerManager.ResetVisibleAssemblies();
              treeIsEmpty = true;
            }

            // Pushes model changes into the tree now, so the queued selection below sees the
            // current nodes.
            myAssemblyExplorerManager.Opened.Descriptor.ImmediateTreeUpdate();

            if (treeIsEmpty)
            {
              // A tree still empty after the reset (no framework folder found) has nothing to select.
              myShellLocks.QueueReadLock(myLifetime, "SelectFirstItem", () =>
              {
                var firstChild = rootNode.PersistentChildren.FirstOrDefault();
                if (firstChild != null)
                  myAssemblyExplorerManager.NavigateToAssemblyExplorer(firstChild);
              });
            }

          });

        });
      });
    }

    private void AddCommandLineParameterFromSecondInstance(AddRemoveIndexEventArgs<CommandLineParameter> args)
    {
      // Ignores acknowledgement events, empty values, a value equal to the collection's first
      // entry, and paths that are not existing files; a .dpl file is loaded as an assembly list,
      // and anything else is added as an item.
      if (args.IsAcknowledging) return;

      var assemblyPath = args.Value.Value;
      if (string.IsNullOrEmpty(assemblyPath)) return;

      if (args.Collection.First().Value == assemblyPath) return;

      FileSystemPath assemblyFsPath = FileSystemPath.TryParse(assemblyPath);

      if (!assemblyFsPath.ExistsFile) return;

      if (assemblyFsPath.ExtensionWithDot.Equals(".dpl"))
      {
        LoadAssemblyList(assemblyFsPath);

        return;
      }

      myAssemblyExplorerManager.AddItemsByPath(new[] { assemblyFsPath });
    }

    /// <summary>
    /// Returns false without opening anything when there are no parameters and no keys; otherwise
    /// returns true only if at least one non-.dpl file was found or a select key was given. The
    /// first non-keyed parameter is always skipped.
    /// </summary>
    public bool OpenAndSelectAssemblies(ICommandLine commandLine, FileSystemPath workingDirectory)
    {
      if (commandLine.NonKeyedParameters.Count == 0 && commandLine.Keys.Count == 0)
        return false;

      if (myAssemblyExplorerManager.Opened == null)
        myAssemblyExplorerManager.Open();

      var assemblyExplorerModel = myAssemblyExplorerManager.Opened.Descriptor.AssemblyExplorerModel;
      if (commandLine.IsKeyDefined("clear"))
        assemblyExplorerModel.Root.Clear();

      // Example: parameters [p0, a.dll, list.dpl, b.exe, gone.dll] with gone.dll absent give
      // libraryPaths [a.dll, b.exe] and assemblyListPath list.dpl; p0 is skipped, unparsable
      // entries are dropped by SelectNotNull, and gone.dll fails ExistsFile.
      var assemblyPaths = commandLine.NonKeyedParameters
        .Skip(1)
        .SelectNotNull(FileSystemPath.TryParse)
        .Select(workingDirectory.Combine)
        .Where(x => x.ExistsFile)
        .ToArray();

      var libraryPaths = assemblyPaths.Where(x => !x.ExtensionWithDot.Equals(".dpl")).ToArray();
      // When several .dpl files are given, only the last one is loaded.
      var assemblyListPath = assemblyPaths.LastOrDefault(x => x.ExtensionWithDot.Equals(".dpl"));

      LoadAssemblyList(assemblyListPath);
      myAssemblyExplorerManager.AddItemsByPath(libraryPaths);

      var selectPointer = commandLine.TryGetKeyValue("select");
      if (!string.IsNullOrEmpty(selectPointer))
      {
        // Loading is forced before resolving, so the resolver sees the files just added, and again
        // after it, so any file added by the callback appears in the tree.
        myAssemblyExplorerManager.Opened.Descriptor.ImmediateLoad();

        // The callback receives a path from the resolver, adds that file, forces a load, and
        // returns the matching file from the assembly collection.
        var element = CodePointerUtil.GetDeclaredElementByPointer(mySolution, selectPointer, path =>
        {
          myAssemblyExplorerManager.AddItemsByPath(new[] { path });
          myAssemblyExplorerManager.Opened.Descriptor.ImmediateLoad();

          return myAssemblyCollection.GetFileByLocation(path);
        });

        myAssemblyExplorerManager.Opened.Descriptor.ImmediateLoad();
        myAssemblyExplorerManager.Opened.Descriptor.ImmediateTreeUpdate();

        // Navigation happens only for type members; any other resolved element, or null, leaves
        // the selection alone.
        if (element is ITypeMember)
          NavigationUtil.LocateAndNavigateToNode(element, element.GetSolution());
      }

      return libraryPaths.Any() || !string.IsNullOrEmpty(selectPointer);
    }

    private void LoadAssemblyList([CanBeNull] FileSystemPath assemblyListPath)
    {
      // A null path is a no-op; reading and parsing run under Logger.CatchSilent, so an exception
      // from a bad list does not reach the caller.
      if (assemblyListPath != null)
      {
        var persistence = mySolution.GetComponent<AssemblyExplorerPersistence>();
        Logger.CatchSilent(() =>
          assemblyListPath.ReadTextStream(sr =>
            persistence.LoadModelFromTextReader(myAssemblyExplorerManager.Opened.Descriptor.AssemblyExplorerModel, sr)));
      }
    }
  }
}
