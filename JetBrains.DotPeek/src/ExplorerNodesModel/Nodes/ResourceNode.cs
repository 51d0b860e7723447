/*
 * A tree node for one manifest resource, placed under a resources folder node. Two such nodes are
 * equal when they have equal resource dispositions and equal parents.
 */
using System;
using JetBrains.Annotations;
using JetBrains.Metadata.Reader.API;

namespace JetBrains.DotPeek.ExplorerNodesModel.Nodes
{
  public sealed class ResourceNode : ExplorerNode
  {
    private readonly IManifestResourceDisposition myDisposition;

    public ResourceNode([NotNull]  IManifestResourceDisposition disposition,  IAssemblyExplorerModel model,  ResourcesFolderNode parent)
      : base(model, parent)
    {
      if (disposition == null)
        throw new ArgumentNullException("disposition");
      // The parent is required here, so the typed Parent view below is never null.
      if (parent == null)
        throw new ArgumentNullException("parent");

      myDisposition = disposition;
    }

    public new ResourcesFolderNode Parent
    {
      get { return (ResourcesFolderNode)base.Parent; }
    }

    public IManifestResourceDisposition Disposition
    {
      get { return myDisposition; }
    }

    public override bool Equals(object obj)
    {
      if (ReferenceEquals(null, obj))
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      var resourceNode = obj as ResourceNode;
      if (resourceNode == null)
        return false;
      // The same disposition under two different folders gives two distinct nodes.
      return Equals(myDisposition, resourceNode.myDisposition) && Equals(resourceNode.Parent, Parent);
    }

    public override int GetHashCode()
    {
      // Only the disposition is hashed, which matches the first half of Equals.
      return myDisposition.GetHashCode();
    }
  }
}
