// Stand-in for the platform's assemblies of a solution: each file read once, held while a cookie holds it, references resolved among them.
using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using JetBrains.Metadata.Reader.API;
using JetBrains.Metadata.Utils;
using JetBrains.ProjectModel.Model2.Assemblies.Interfaces;
using JetBrains.ProjectModel.model2.Assemblies.AssemblyToAssemblyResolvers;
using JetBrains.Util;
using JetBrains.Util.Logging;

namespace JetBrains.ProjectModel.Model2.Assemblies.Impl
{
  [SolutionComponent]
  public class AssemblyCollection : IAssemblyFactory, IAssemblyCollection
  {
    private readonly object myLock = new object();
    private readonly Dictionary<FileSystemPath, MetadataAssembly> myAssemblies = new Dictionary<FileSystemPath, MetadataAssembly>();
    private readonly Dictionary<MetadataAssembly, int> myReferenceCounts = new Dictionary<MetadataAssembly, int>();

    public AssemblyCollection([NotNull] ISolution solution)
    {
      Solution = solution;
    }

    [NotNull] public ISolution Solution { get; }

    [CanBeNull]
    public IAssemblyFile GetFileByLocation([NotNull] FileSystemPath path)
    {
      lock (myLock)
        return myAssemblies.TryGetValue(path, out var assembly) ? assembly.File : null;
    }

    [NotNull]
    public IList<IAssembly> GetAllAssemblies()
    {
      lock (myLock) return myAssemblies.Values.Cast<IAssembly>().ToList();
    }

    public IAssemblyCookie AddRef(FileSystemPath path, string reason)
    {
      lock (myLock)
      {
        if (!myAssemblies.TryGetValue(path, out var assembly))
        {
          try
          {
            assembly = new MetadataAssembly(this, path);
          }
          catch (Exception ex)
          {
            Logger.LogMessage(LoggingLevel.WARN, "{0}: {1} is no assembly: {2}", reason, path, ex.Message);
            return null;
          }
          myAssemblies.Add(path, assembly);
          myReferenceCounts[assembly] = 0;
        }
        myReferenceCounts[assembly]++;
        return new Cookie(this, assembly);
      }
    }

    public IAssemblyCookie AddRef(FileSystemPath path, string reason, UniversalModuleReferenceContext context) => AddRef(path, reason);

    /// <summary>
    /// The assembly that a reference of the owner resolves to: one of the collection that the name chooses, else the file that the solution's
    /// resolve manager finds, added to the collection.
    /// </summary>
    [CanBeNull]
    public IAssembly Resolve([NotNull] IAssembly owner, [NotNull] AssemblyNameInfo name)
    {
      var manager = Solution.TryGetComponent<AssemblyToAssemblyReferencesResolveManager>();
      var all = GetAllAssemblies();
      var names = all.Select(a => a.AssemblyName).ToList();
      var index = manager?.ChooseAssemblyName(name, names) ?? ChooseDefault(name, names);
      if (index >= 0) return all[index];
      var path = manager?.ResolveReference(owner.GetFiles().Select(f => f.Location).ToList(), name);
      return path == null ? null : AddRef(path, "Reference of " + owner.Name)?.Assembly;
    }

    private static int ChooseDefault(AssemblyNameInfo name, IList<AssemblyNameInfo> candidates)
    {
      name.ChooseAssemblyName(candidates, out var index);
      return index;
    }

    /// <summary>Drops the assemblies that no cookie holds.</summary>
    public void RemoveUnreferenced()
    {
      lock (myLock)
        foreach (var pair in myReferenceCounts.Where(p => p.Value <= 0).ToList())
        {
          myReferenceCounts.Remove(pair.Key);
          myAssemblies.Remove(pair.Key.Location);
        }
    }

    private class Cookie : IAssemblyCookie
    {
      private readonly AssemblyCollection myOwner;
      private bool myDisposed;

      public Cookie(AssemblyCollection owner, MetadataAssembly assembly)
      {
        myOwner = owner;
        Assembly = assembly;
      }

      public IAssembly Assembly { get; }

      public IAssemblyFile AssemblyFile => ((MetadataAssembly) Assembly).File;

      public void Dispose()
      {
        lock (myOwner.myLock)
        {
          if (myDisposed) return;
          myDisposed = true;
          myOwner.myReferenceCounts[(MetadataAssembly) Assembly]--;
        }
        // Disposing the last cookie drops the assembly at once, unlike the platform, where unheld
        // assemblies stay until its assembly collector runs.
        myOwner.RemoveUnreferenced();
      }
    }
  }
}
