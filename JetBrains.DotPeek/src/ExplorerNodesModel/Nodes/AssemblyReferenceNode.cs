/*
 * A tree node for one reference from an assembly to another assembly. It exposes the reference,
 * the name of the target assembly and the reference's metadata token. Equality requires both the
 * same reference and the same parent.
 */
using System;
using JetBrains.Annotations;
using JetBrains.ProjectModel.Model2.Assemblies.Interfaces;

namespace JetBrains.DotPeek.ExplorerNodesModel.Nodes
{
  public sealed class AssemblyReferenceNode : ExplorerNode, IAssemblyReferenceNode
  {
    private readonly IAssemblyToAssemblyReference myReference;

    public AssemblyReferenceNode([NotNull] IAssemblyToAssemblyReference reference,  IAssemblyExplorerModel model,  IExplorerNode parent) : base(model, parent)
    {
      // Rejecting null here means GetHashCode can always dereference the reference.
      if (reference == null)
        throw new ArgumentNullException("reference");

      myReference = reference;
    }

    public IAssemblyToAssemblyReference Reference
    {
      get { return myReference; }
    }

    public Metadata.Utils.AssemblyNameInfo TargetAssemblyName
    {
      // Read through ReferenceTarget on every access; nothing is cached in the node.
      get { return myReference.ReferenceTarget.AssemblyName; }
    }

    public Metadata.Access.MetadataToken AssemblyReferenceToken
    {
      get { return myReference.Token; }
    }

    public override bool Equals(object obj)
    {
      if (ReferenceEquals(null, obj))
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      var assemblyReferenceNode = obj as AssemblyReferenceNode;
      if (assemblyReferenceNode == null)
        return false;
      // Two nodes for the same reference under different parents are unequal.
      return Equals(myReference, assemblyReferenceNode.myReference) && Equals(assemblyReferenceNode.Parent, Parent);
    }

    public override int GetHashCode()
    {
      // Only the reference is hashed. Equal nodes always share a reference, so their hashes always
      // match.
      return myReference.GetHashCode();
    }
  }
}
