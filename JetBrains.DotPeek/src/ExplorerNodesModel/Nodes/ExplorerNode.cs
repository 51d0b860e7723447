/*
 * Base explorer node holding its model and optional parent, with equality and hashing left
 * abstract for subclasses. Child queries are forwarded to the ExplorerModelManager of the model's
 * solution.
 */
using System.Collections.Generic;
using JetBrains.Annotations;
using JetBrains.DotPeek.AssemblyExplorer;

namespace JetBrains.DotPeek.ExplorerNodesModel.Nodes
{
  public abstract class ExplorerNode : IExplorerNode
  {
    private readonly IAssemblyExplorerModel myModel;
    private readonly IExplorerNode myParent;
    public abstract override bool Equals(object obj);
    public abstract override int GetHashCode();

    /// <summary>
    /// parent may be null; Parent then returns null.
    /// </summary>
    protected ExplorerNode(IAssemblyExplorerModel model, [CanBeNull] IExplorerNode parent)
    {
      myModel = model;
      myParent = parent;
    }

    public IExplorerNode Parent
    {
      get { return myParent; }
    }

    public IAssemblyExplorerModel Model
    {
      get { return myModel; }
    }

    public virtual ICollection<IExplorerNode> GetChildren()
    {
      // The manager method is spelled GetChilden; the node adds no caching of its own.
      return ExplorerModelManager.GetInstance(Model.Solution).GetChilden(this);
    }

    public virtual bool HasChildren()
    {
      return ExplorerModelManager.GetInstance(Model.Solution).HasChildren(this);
    }
  }
}
