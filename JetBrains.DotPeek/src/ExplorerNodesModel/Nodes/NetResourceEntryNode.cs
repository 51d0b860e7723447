/*
 * A tree node for one named entry inside a resource. Two such nodes are equal when they have the
 * same entry name and the same parent resource node.
 */
using System;
using JetBrains.Annotations;

namespace JetBrains.DotPeek.ExplorerNodesModel.Nodes
{
  public sealed class NetResourceEntryNode : ExplorerNode
  {
    private readonly string myEntryName;

    public NetResourceEntryNode([NotNull] string entryName, IAssemblyExplorerModel model,  ResourceNode parent)
      : base(model, parent)
    {
      if (entryName == null)
        throw new ArgumentNullException("entryName");

      myEntryName = entryName;
    }

    /// <summary>
    /// A typed view of the parent. The constructor only takes a ResourceNode, so the cast holds.
    /// </summary>
    public new ResourceNode Parent
    {
      get { return (ResourceNode)base.Parent; }
    }

    public string EntryName
    {
      get { return myEntryName; }
    }

    public override bool Equals(object obj)
    {
      if (ReferenceEquals(null, obj))
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      var netResourceEntryNode = obj as NetResourceEntryNode;
      if (netResourceEntryNode == null)
        return false;
      // Names are compared with ordinal string equality. The same name inside two different
      // resources gives two distinct nodes.
      return myEntryName == netResourceEntryNode.myEntryName && Equals(netResourceEntryNode.Parent, Parent);
    }

    public override int GetHashCode()
    {
      // Hashing by name alone agrees with Equals, because equal nodes share a name.
      return myEntryName.GetHashCode();
    }
  }
}
