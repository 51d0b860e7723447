/*
 * Wraps another tree presenter and remembers the presentation it produces for each node. The first
 * UpdateItem for a node asks the wrapped presenter and stores the result; later calls rebuild the
 * item from the stored entry instead. Set replaces the whole cache with a caller-supplied
 * dictionary, and Invalidate drops one node so its next update is recomputed.
 */
using System.Collections.Generic;
using JetBrains.Annotations;
using JetBrains.Application.UI.Controls.TreeView;
using JetBrains.Application.UI.Controls.Utils;
using JetBrains.Application.UI.TreeModels;

namespace JetBrains.DotPeek.Hacks
{
  public sealed class MyCachingPresenter : StructuredPresenter<TreeModelNode, IPresentableItem>
  {
    [NotNull] readonly StructuredPresenter<TreeModelNode, IPresentableItem> myPresenter;
    /// <summary>
    /// Null until the first miss or a call to Set; UpdateItem and Invalidate both treat null as an
    /// empty cache.
    /// </summary>
    [CanBeNull] private Dictionary<TreeModelNode, IPresentableItem> myCache;

    public MyCachingPresenter([NotNull] StructuredPresenter<TreeModelNode, IPresentableItem> presenter)
    {
      myPresenter = presenter;
    }

    [NotNull]
    public StructuredPresenter<TreeModelNode, IPresentableItem> Presenter
    {
      get { return myPresenter; }
    }

    public void Set(Dictionary<TreeModelNode, IPresentableItem> presentations)
    {
      myCache = presentations;
    }
    
    public override void UpdateItem(object value, TreeModelNode structureElement, IPresentableItem item, PresentationState state)
    {
      IPresentableItem presentableItem;
      // On a miss, whether the cache is missing or the node is absent, the wrapped presenter fills
      // the item and the result is stored under that node.
      if (myCache == null || !myCache.TryGetValue(structureElement, out presentableItem))
      {
        myPresenter.UpdateItem(value, structureElement, item, state);
        if (myCache == null) myCache = new Dictionary<TreeModelNode, IPresentableItem>();
        myCache[structureElement] = new PresentableItem(item);
      }
      else
      {
        // On a hit the item is cleared first, so the cached text and images replace whatever it
        // held rather than adding to it; the value and state arguments are not consulted.
        item.Clear();
        item.RichText = presentableItem.RichText;
        foreach (PresentableItemImage image in presentableItem.Images)
          item.Images.Add(image);
      }
    }
    
    /// <summary>
    /// Removing a node that is not cached, or calling before any cache exists, does nothing.
    /// </summary>
    public void Invalidate(TreeModelNode toModel)
    {
      if (myCache != null) myCache.Remove(toModel);
    }
  }
}
