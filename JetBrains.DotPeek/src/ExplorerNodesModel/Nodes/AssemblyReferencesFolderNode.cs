/*
 * A folder node that groups the references of one assembly file. Its identity depends only on its
 * parent.
 */
using JetBrains.Annotations;

namespace JetBrains.DotPeek.ExplorerNodesModel.Nodes
{
  public sealed class AssemblyReferencesFolderNode : ExplorerNode
  {
    public AssemblyReferencesFolderNode(IAssemblyExplorerModel model, [CanBeNull] IAssemblyFileNode parent)
      : base(model, parent)
    {
    }

    /// <summary>
    /// Hides the base Parent with a typed view. The constructor only accepts an IAssemblyFileNode
    /// or null, so the cast holds.
    /// </summary>
    public new IAssemblyFileNode Parent
    {
      get { return (IAssemblyFileNode)base.Parent; }
    }

    public override bool Equals(object obj)
    {
      if (ReferenceEquals(null, obj))
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      var assemblyReferencesFolderNode = obj as AssemblyReferencesFolderNode;
      if (assemblyReferencesFolderNode == null)
        return false;
      return Equals(assemblyReferencesFolderNode.Parent, Parent);
    }

    public override int GetHashCode()
    {
      // A constant hash puts every folder in the same bucket. This still agrees with Equals, which
      // compares only parents.
      return 0;
    }
  }
}
