/*
 * A persistent node whose children can be added and removed at run time. Each child gets its own
 * lifetime, nested in the node's lifetime, and that lifetime is terminated when the child is
 * removed or cleared. Every successful change fires the model's PersistentModelChanged signal.
 * When listed, these children come before those the base class supplies.
 */
using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using JetBrains.DataFlow;
using JetBrains.DotPeek.ExplorerNodesModel.Persistence;
using JetBrains.Util;

namespace JetBrains.DotPeek.ExplorerNodesModel.Nodes
{
  public abstract class ExtendablePersistentNode : PersistentExplorerNode, IExtendablePersistentNode
  {
    protected ExtendablePersistentNode(Lifetime lifetime, IAssemblyExplorerModel model, [CanBeNull] IExplorerNode parent) : base(lifetime, model, parent)
    {
    }

    #region IExtendablePersistentNode implementation

    public IPersistentNode AddChild(Func<Lifetime, IPersistentNode> nodeFactory)
    {
      // The lifetime is nested in the node's lifetime, so ending the node also ends every child's
      // lifetime.
      var lifetime = Lifetimes.Define(myLifetime);
      var node = nodeFactory(lifetime.Lifetime);
      // A factory may return null to decline. The new lifetime is then terminated, nothing is
      // stored and no change is fired.
      if (node == null)
      {
        lifetime.Terminate();
        return null;
      }

      myChildren.Add(Pair.Of(lifetime, node));
      Model.PersistentModelChanged.Fire();
      return node;
    }

    public bool RemoveChild(IPersistentNode node)
    {
      for (var i = 0; i < myChildren.Count; i++)
      {
        var pair = myChildren[i];
        // Matching is by reference identity, not Equals. Only the first match is removed, and the
        // method returns false if there is none.
        if (ReferenceEquals(pair.Second, node))
        {
          pair.First.Terminate();
          myChildren.RemoveAt(i);
          Model.PersistentModelChanged.Fire();
          return true;
        }
      }

      return false;
    }

    public void Clear()
    {
      // Each child's lifetime is ended before the list is emptied. The change event fires even if
      // the list was already empty.
      foreach (var pair in myChildren)
        pair.First.Terminate();

      myChildren.Clear();
      Model.PersistentModelChanged.Fire();
    }

    #endregion

    #region IExplorerNode implementation

    public override ICollection<IExplorerNode> GetChildren()
    {
      // The persistent children come first, followed by the children the base class supplies.
      var list = new List<IExplorerNode>(PersistentChildren);
      list.AddRange(base.GetChildren());
      return list;
    }

    public override bool HasChildren()
    {
      // Any added child makes the answer true without asking the base class.
      return myChildren.Count > 0 || base.HasChildren();
    }

    #endregion
  }
}
