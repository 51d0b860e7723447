using JetBrains.Annotations;
using JetBrains.Util;

namespace JetBrains.DotPeek.ExplorerNodesModel.Nodes
{
  /// <summary>
  /// An assembly file found in a folder of the tree; it is not saved, the folder is.
  /// </summary>
  public sealed class AssemblyFileNode : FileSystemNode, IAssemblyFileNode
  {
    /// <summary>
    /// The extensions of the files that a folder shows as assemblies.
    /// </summary>
    public static readonly string[] SupportedExtensionsWithDot = {".dll", ".exe", ".winmd"};

    public AssemblyFileNode([NotNull] FileSystemPath path, IAssemblyExplorerModel model, [CanBeNull] IExplorerNode parent)
      : base(path, model, parent)
    {
    }
  }
}
