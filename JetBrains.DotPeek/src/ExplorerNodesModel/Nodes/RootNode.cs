/*
 * The top node of the explorer tree. It has no parent and is equal only to itself.
 */
using JetBrains.Annotations;
using JetBrains.DataFlow;
using JetBrains.DotPeek.ExplorerNodesModel.Persistence;

namespace JetBrains.DotPeek.ExplorerNodesModel.Nodes
{
  public sealed class RootNode : ExtendablePersistentNode
  {
    public RootNode(Lifetime lifetime, IAssemblyExplorerModel model) : base(lifetime, model, null)
    {
    }

    public override bool Equals(object obj)
    {
      return ReferenceEquals(this, obj);
    }

    public override int GetHashCode()
    {
      // A constant hash is consistent with reference-only equality.
      return 0;
    }
  }
}
