/*
 * Explorer node that keeps a list of persistent children, each paired with its own lifetime
 * definition, and hands out a lifetime for transient children. That lifetime comes from a
 * SequentialLifetimes chain under the node's lifetime. Each call to NextTransientChildrenLifetime
 * ends the previous one and starts a fresh one, so everything bound to it is dropped together.
 */
using System.Collections.Generic;
using JetBrains.DataFlow;
using JetBrains.DotPeek.ExplorerNodesModel.Persistence;
using JetBrains.Util;
using JetBrains.Annotations;
using dataStructures = JetBrains.dataStructures;

namespace JetBrains.DotPeek.ExplorerNodesModel.Nodes
{
  public abstract class PersistentExplorerNode : ExplorerNode, IPersistentNode
  {
    protected readonly Lifetime myLifetime;
    protected readonly List<Pair<LifetimeDefinition, IPersistentNode>> myChildren;
    private readonly SequentialLifetimes myChildrenLifetimeSeq;
    private Lifetime myChildrenLifetime;

    protected PersistentExplorerNode(Lifetime lifetime, IAssemblyExplorerModel model, [CanBeNull] IExplorerNode parent)
      : base(model, parent)
    {
      myLifetime = lifetime;
      myChildren = new List<Pair<LifetimeDefinition, IPersistentNode>>();
      myChildrenLifetimeSeq = new SequentialLifetimes(myLifetime);
      // Called here so a transient lifetime exists from construction on.
      NextTransientChildrenLifetime();
    }

    protected void NextTransientChildrenLifetime()
    {
      myChildrenLifetimeSeq.Next(lt => { myChildrenLifetime = lt; });
    }

    public dataStructures.IReadOnlyList<IPersistentNode> PersistentChildren
    {
      get
      {
        // Each read builds a new immutable snapshot of the child nodes without their lifetime
        // definitions; an empty list returns the shared empty array.
        if (myChildren.Count != 0)
          return dataStructures.ImmutableArray.ToImmutableArray(Pair.GetSeconds(myChildren));

        return dataStructures.ImmutableArray<IPersistentNode>.Empty;
      }
    }

    /// <summary>
    /// Hides the base Parent and yields null when the parent is not an IPersistentNode.
    /// </summary>
    public new IPersistentNode Parent
    {
      get { return base.Parent as IPersistentNode; }
    }

    public virtual Lifetime TransientChildrenLifetime
    {
      get { return myChildrenLifetime; }
    }
  }
}
