/*
 * Persistent tree node for a zip file that can be unloaded, identified by its path together with
 * its parent.
 */
using JetBrains.DataFlow;
using JetBrains.DotPeek.ExplorerNodesModel.Nodes;
using JetBrains.DotPeek.ExplorerNodesModel.Persistence;
using JetBrains.ProjectModel;
using JetBrains.Util;

namespace JetBrains.DotPeek.ExplorerNodesModel.NodeProviders
{
  public sealed class PersistentZipFileNode : UnloadablePersistentExplorerNode, IZipFileNode
  {
    private readonly FileSystemPath myPath;

    public PersistentZipFileNode(Lifetime lifetime, FileSystemPath path, IAssemblyExplorerModel model,
                                 IPersistentNode parent, bool loaded)
      : base(lifetime, model, parent, loaded)
    {
      myPath = path;
    }

    #region Equals

    public override bool Equals(object obj)
    {
      if (ReferenceEquals(null, obj))
        return false;
      if (ReferenceEquals(this, obj))
        return true;

      var other = obj as PersistentZipFileNode;
      if (other == null)
        return false;

      // FileSystemPath is compared with ==, so two nodes with the same path under different
      // parents are not equal.
      return myPath == other.myPath && Equals(other.Parent, Parent);
    }

    public override int GetHashCode()
    {
      // Hashes only the path, which stays consistent with Equals because equal nodes always share
      // a path.
      return myPath.GetHashCode();
    }
    #endregion

    #region Implementation of IFileSystemPathNode

    public FileSystemPath Path
    {
      get { return myPath; }
    }

    #endregion
  }
}
