/*
 * Wraps another tree presenter and caches each node's presentation. A node is rendered by the
 * wrapped presenter only on a cache miss, and later updates copy the stored text and images. Set
 * can install a prepared dictionary as the cache, and Invalidate drops one node so its next update
 * reaches the wrapped presenter again.
 */
using System.Collections.Generic;
using JetBrains.Application.UI.Controls.TreeView;
using JetBrains.Application.UI.Controls.Utils;
using JetBrains.Application.UI.TreeModels;
using JetBrains.Util;

namespace JetBrains.DotPeek.Hacks
{
  public sealed class MyCachingPresenter : StructuredPresenter<TreeModelNode, IPresentableItem>
  {
    private readonly StructuredPresenter<TreeModelNode, IPresentableItem> myPresenter;
    private Dictionary<TreeModelNode, IPresentableItem> myCache;

    public MyCachingPresenter(StructuredPresenter<TreeModelNode, IPresentableItem> presenter)
    {
      myPresenter = presenter;
    }

    public StructuredPresenter<TreeModelNode, IPresentableItem> Presenter
    {
      get { return myPresenter; }
    }

    /// <summary>
    /// Replaces the current cache with the caller's dictionary; later misses write into that
    /// dictionary.
    /// </summary>
    public void Set(Dictionary<TreeModelNode, IPresentableItem> presentations)
    {
      myCache = presentations;
    }

    public override void UpdateItem(object value, TreeModelNode structureElement, IPresentableItem item,
      PresentationState state)
    {
      IPresentableItem cachedItem;
      // A missing cache or a missing entry both fall through to the wrapped presenter; the
      // dictionary is created lazily on the first miss.
      if (myCache == null || !myCache.TryGetValue(structureElement, out cachedItem))
      {
        myPresenter.UpdateItem(value, structureElement, item, state);
        if (myCache == null)
          myCache = new Dictionary<TreeModelNode, IPresentableItem>();
        // Stores a new PresentableItem built from the item the wrapped presenter just filled.
        myCache[structureElement] = new PresentableItem(item);
        return;
      }

      // On a hit the item is cleared and refilled only with the cached rich text and images.
      item.Clear();
      item.RichText = cachedItem.RichText;
      foreach (var image in cachedItem.Images)
        item.Images.Add(image);
    }

    /// <summary>
    /// Does nothing when no cache exists yet or the node is absent.
    /// </summary>
    public void Invalidate(TreeModelNode toModel)
    {
      if (myCache != null)
      {
        myCache.Remove(toModel);
      }
    }
  }
}
