using JetBrains.Annotations;
using JetBrains.Util;

namespace JetBrains.DotPeek.ExplorerNodesModel.Nodes
{
  /// <summary>
  /// An assembly file found in a folder of the tree; it is not saved, the folder is.
  /// </summary>
  public sealed class AssemblyFileNode : ExplorerNode, IAssemblyFileNode
  {
    /// <summary>
    /// The extensions of the files that a folder shows as assemblies.
    /// </summary>
    public static readonly string[] SupportedExtensionsWithDot = {".dll", ".exe", ".winmd"};

    private readonly FileSystemPath myPath;

    public AssemblyFileNode([NotNull] FileSystemPath path, IAssemblyExplorerModel model, [CanBeNull] IExplorerNode parent)
      : base(model, parent)
    {
      myPath = path;
    }

    public FileSystemPath Path
    {
      get { return myPath; }
    }

    public override bool Equals(object obj)
    {
      var other = obj as AssemblyFileNode;
      return other != null && myPath == other.myPath && Equals(other.Parent, Parent);
    }

    public override int GetHashCode()
    {
      return myPath.GetHashCode();
    }
  }
}
