using JetBrains.Annotations;
using JetBrains.DotPeek.ExplorerNodesModel.Persistence;
using JetBrains.ProjectModel.Model2.Assemblies.Impl;
using JetBrains.ProjectModel.Model2.Assemblies.Interfaces;

namespace JetBrains.DotPeek.ExplorerNodesModel.Nodes
{
  public static class ExplorerNodeEx
  {
    /// <summary>
    /// The node itself when it is saved in the tree, else the nearest saved node above it; its lifetimes bound caches of the node's content.
    /// </summary>
    [CanBeNull]
    public static IPersistentNode GetPersistentNode([NotNull] this IExplorerNode node)
    {
      for (var n = node; n != null; n = n.Parent)
      {
        var persistentNode = n as IPersistentNode;
        if (persistentNode != null)
          return persistentNode;
      }
      return null;
    }

    /// <summary>
    /// The assembly file of the node among the solution's assemblies; null until the file is loaded.
    /// </summary>
    [CanBeNull]
    public static IAssemblyFile GetAssemblyFile([NotNull] this IAssemblyFileNode node)
    {
      return node.Model.Solution.GetComponent<AssemblyCollection>().GetFileByLocation(node.Path);
    }

    /// <summary>
    /// The assembly file of the nearest assembly node at or above the node; null when there is none or it is not loaded.
    /// </summary>
    [CanBeNull]
    public static IAssemblyFile TryGetAssemblyFile([NotNull] this IExplorerNode node)
    {
      for (var n = node; n != null; n = n.Parent)
      {
        var assemblyFileNode = n as IAssemblyFileNode;
        if (assemblyFileNode != null)
          return assemblyFileNode.GetAssemblyFile();
      }
      return null;
    }

    /// <summary>
    /// True for the archive of a NuGet package (.nupkg).
    /// </summary>
    public static bool IsNuGetPackage([NotNull] this IZipFileNode node)
    {
      return string.Equals(node.Path.ExtensionWithDot, ".nupkg", System.StringComparison.OrdinalIgnoreCase);
    }
  }
}
