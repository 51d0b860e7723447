/*
 * Persistent node that can be switched between loaded and unloaded; while unloaded it reports no
 * children.
 */
using System.Collections.Generic;
using JetBrains.DataFlow;
using JetBrains.DotPeek.ExplorerNodesModel.Persistence;
using JetBrains.Annotations;
using JetBrains.Util;

namespace JetBrains.DotPeek.ExplorerNodesModel.Nodes
{
  public abstract class UnloadablePersistentExplorerNode : PersistentExplorerNode, IUnloadablePersistentNode
  {
    private bool myLoaded;

    protected UnloadablePersistentExplorerNode(Lifetime lifetime, IAssemblyExplorerModel model, [CanBeNull] IExplorerNode parent, bool loaded)
      : base(lifetime, model, parent)
    {
      myLoaded = loaded;
    }

    public bool Loaded
    {
      get { return myLoaded; }
      set
      {
        // Only a real change acts: it restarts the transient children lifetime and fires the
        // model's PersistentModelChanged; assigning the current value does nothing.
        if (value != myLoaded)
        {
          myLoaded = value;
          NextTransientChildrenLifetime();
          Model.PersistentModelChanged.Fire();
        }
      }
    }

    public override ICollection<IExplorerNode> GetChildren()
    {
      if (!myLoaded)
        return EmptyList<IExplorerNode>.InstanceList;

      return base.GetChildren();
    }

    public override bool HasChildren()
    {
      return myLoaded && base.HasChildren();
    }
  }
}
