/*
 * Holds state that a solution-level workspace component shares across its methods: shell locks, an
 * assembly garbage collector, an assembly factory, the component lifetime, a grouping event and
 * per-node assembly cookies. The temporary directory is created on first read and tied to the
 * component lifetime.
 */
using System.Collections.Generic;
using JetBrains.Application;
using JetBrains.DataFlow;
using JetBrains.DotPeek.ExplorerNodesModel.Persistence;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.Model2.Assemblies.Impl;
using JetBrains.ProjectModel.Model2.Assemblies.Interfaces;
using JetBrains.Util;
using JetBrains.Threading;
using JetBrains.Application.Threading;

namespace JetBrains.DotPeek.AssemblyExplorer
{
  [SolutionComponent]
  public partial class WorkspaceManager
  {
    public FileSystemPath TemporaryDirectory
    {
      get
      {
        // Only the dispatcher thread may read this; the first read creates the directory under
        // myLifetime and later reads reuse it.
        myShellLocks.Dispatcher.AssertAccess();
        return myTemporaryDirectory ?? (myTemporaryDirectory =
          FileSystemDefinition.CreateTemporaryDirectory(myLifetime, null, ""));
      }
    }

    private readonly IShellLocks myShellLocks;
    private readonly AssemblyGC myAssemblyGc;
    private readonly IAssemblyFactory myAssemblyFactory;
    private readonly Lifetime myLifetime;
    private FileSystemPath myTemporaryDirectory;

    private readonly GroupingEvent myAssemblyGcEvent;
    /// <summary>
    /// For each persistent node, maps each assembly file path to the cookie held for it.
    /// </summary>
    private readonly IDictionary<IPersistentNode, IDictionary<FileSystemPath, IAssemblyCookie>> myCookies;

    private void ForceGC()
    {
      myAssemblyGc.ForceGC();
    }
  }
}
