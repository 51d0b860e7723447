using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Application.Threading;
using JetBrains.DataFlow;
using JetBrains.DotPeek.ExplorerNodesModel.Persistence;
using JetBrains.ProjectModel.Model2.Assemblies.Interfaces;
using JetBrains.Threading;
using JetBrains.Util;

namespace JetBrains.DotPeek.AssemblyExplorer
{
  public partial class WorkspaceManager
  {
    public WorkspaceManager(Lifetime lifetime, IShellLocks shellLocks, AssemblyGC assemblyGc, IAssemblyFactory assemblyFactory)
    {
      myLifetime = lifetime;
      myShellLocks = shellLocks;
      myAssemblyGc = assemblyGc;
      myAssemblyFactory = assemblyFactory;
      myCookies = new Dictionary<IPersistentNode, IDictionary<FileSystemPath, IAssemblyCookie>>();
      // Assemblies that nothing holds any more are dropped once the unloading has settled.
      myAssemblyGcEvent = shellLocks.CreateGroupingEvent(lifetime, "WorkspaceManager.AssemblyGC", TimeSpan.FromMilliseconds(500), ForceGC);
    }

    /// <summary>
    /// Adds the assembly file to the solution's assemblies for as long as the node's children last: until the node is unloaded or removed.
    /// A file that is no assembly is left out.
    /// </summary>
    public void AddAssemblyToWorkspace(IPersistentNode node, FileSystemPath path)
    {
      IDictionary<FileSystemPath, IAssemblyCookie> cookies;
      if (!myCookies.TryGetValue(node, out cookies))
      {
        cookies = new Dictionary<FileSystemPath, IAssemblyCookie>();
        myCookies.Add(node, cookies);
        node.TransientChildrenLifetime.AddAction(() =>
        {
          myCookies.Remove(node);
          foreach (var cookie in cookies.Values.ToList())
            cookie.Dispose();
          myAssemblyGcEvent.FireIncoming();
        });
      }

      if (cookies.ContainsKey(path))
        return;

      var assemblyCookie = myAssemblyFactory.AddRef(path, "Assembly Explorer");
      if (assemblyCookie != null)
        cookies.Add(path, assemblyCookie);
    }
  }
}
