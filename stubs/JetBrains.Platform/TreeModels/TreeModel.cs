// Stand-in for the platform's tree model: the root nodes of a tree.
using System.Collections.Generic;
using JetBrains.Annotations;

namespace JetBrains.TreeModels
{
  public abstract class TreeModel
  {
    [NotNull] public abstract ICollection<TreeModelNode> Roots { get; }

    /// <summary>Holds the model's change notices back while it lives; the stand-in sends none.</summary>
    [NotNull] public TreeModelUpdateCookie UpdateCookie() => new TreeModelUpdateCookie();

    public sealed class TreeModelUpdateCookie : System.IDisposable
    {
      public void Dispose() { }
    }

    /// <summary>Forgets what was read of the tree, so that it is read again when asked.</summary>
    public abstract void Refresh();
  }
}
