/*
 * Caches content computed from file system paths, grouped by persistent parent node. GetContent
 * creates a parent's bucket on first use and drops it, with its watch set, when the parent's
 * transient-children lifetime ends. On a miss it calls the content factory and stores the result.
 * When watching is requested, a change to the path evicts that entry and fires the model's
 * ModelChanged, so the next call recomputes it.
 */
using System;
using System.Collections.Generic;
using JetBrains.Application.FileSystemTracker;
using JetBrains.DataFlow;
using JetBrains.DotPeek.ExplorerNodesModel.Nodes;
using JetBrains.DotPeek.ExplorerNodesModel.Persistence;
using JetBrains.ProjectModel;
using JetBrains.Util;

namespace JetBrains.DotPeek.ExplorerNodesModel.NodeProviders
{
  public class FileSystemNodesCache<T> where T : class
  {
    readonly Func<FileSystemPath, T> myContentFactory;
    /// <summary>
    /// Selects directory change tracking instead of single-file tracking for watched paths.
    /// </summary>
    readonly bool myDirectories;
    readonly Dictionary<IPersistentNode, Dictionary<FileSystemPath, T>> myCache = new Dictionary<IPersistentNode, Dictionary<FileSystemPath, T>>();
    readonly Dictionary<IPersistentNode, HashSet<FileSystemPath>> myWatched = new Dictionary<IPersistentNode, HashSet<FileSystemPath>>();

    public FileSystemNodesCache(Func<FileSystemPath, T> contentFactory, bool directories)
    {
      myContentFactory = contentFactory;
      myDirectories = directories;
    }
    
    public T GetContent(IPersistentNode parent, FileSystemPath path, bool watchForChanges)
    {
      Dictionary<FileSystemPath, T> cache;
      if (!myCache.TryGetValue(parent, out cache))
      {
        cache = new Dictionary<FileSystemPath, T>();
        myCache.Add(parent, cache);
        myWatched.Add(parent, new HashSet<FileSystemPath>());
        parent.TransientChildrenLifetime.AddAction(() => { myCache.Remove(parent); myWatched.Remove(parent); });
      }

      T content;
      if (cache.TryGetValue(path, out content))
        return content;

      var model = parent.Model;
      Action<FileSystemChangeDelta> cacheInvalidator = _ =>
      {
        cache.Remove(path);
        model.ModelChanged.Fire();
      };

      var tracker = model.Solution.GetComponent<IFileSystemTracker>();
      // The HashSet add returns false for a path already watched under this parent, so each path
      // is subscribed at most once per parent. With watchForChanges false, an entry stays until
      // the parent's lifetime ends.
      if (watchForChanges && myWatched[parent].Add(path))
      {
        if (myDirectories)
          tracker.AdviseDirectoryChanges(parent.TransientChildrenLifetime, path, true, cacheInvalidator);
        else
          tracker.AdviseFileChanges(parent.TransientChildrenLifetime, path, cacheInvalidator);
      }

      content = myContentFactory(path);
      cache.Add(path, content);
      return content;
    }
  }
}
