/*
 * A tree node that wraps an envoy for a declared element such as a namespace, type or member. Two
 * such nodes are equal when they hold equal envoys and equal parents.
 */
using System;
using JetBrains.Annotations;
using JetBrains.ReSharper.Psi;

namespace JetBrains.DotPeek.ExplorerNodesModel.Nodes
{
  public sealed class DeclaredElementNode : ExplorerNode
  {
    private readonly IDeclaredElementEnvoy myElementEnvoy;

    public DeclaredElementNode([NotNull] IDeclaredElementEnvoy elementEnvoy,  IAssemblyExplorerModel model,  IExplorerNode parent)
      : base(model, parent)
    {
      // The envoy is required, because both GetHashCode and the providers dereference it.
      if (elementEnvoy == null)
        throw new ArgumentNullException("elementEnvoy");

      myElementEnvoy = elementEnvoy;
    }

    public IDeclaredElementEnvoy Envoy
    {
      get { return myElementEnvoy; }
    }

    public override bool Equals(object obj)
    {
      if (ReferenceEquals(null, obj))
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      var declaredElementNode = obj as DeclaredElementNode;
      if (declaredElementNode == null)
        return false;
      // The same element under two different parents gives two distinct nodes. The hash uses only
      // the envoy, which equal nodes share.
      return Equals(myElementEnvoy, declaredElementNode.myElementEnvoy) && Equals(declaredElementNode.Parent, Parent);
    }

    public override int GetHashCode()
    {
      return myElementEnvoy.GetHashCode();
    }
  }
}
