/*
 * Wraps another presenter and remembers each node's presentation, so the inner presenter renders a
 * node once and later updates copy the stored text and images. Set swaps in a whole dictionary,
 * and Invalidate drops one node so that its next update asks the inner presenter again.
 */
using System.Collections.Generic;
using JetBrains.CommonControls;
using JetBrains.TreeModels;
using JetBrains.UI.TreeView;

namespace JetBrains.ReSharper.Features.Common.TreePsiBrowser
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

    public void Set(Dictionary<TreeModelNode, IPresentableItem> presentations)
    {
      // The dictionary is kept as given, so later cache writes go into the caller's dictionary.
      myCache = presentations;
    }

    public override void UpdateItem(object value, TreeModelNode structureElement, IPresentableItem item, PresentationState state)
    {
      IPresentableItem cachedItem;
      if (myCache == null || !myCache.TryGetValue(structureElement, out cachedItem))
      {
        myPresenter.UpdateItem(value, structureElement, item, state);
        // The cache is created on the first miss when Set was never called; a copy of item is
        // stored rather than item itself.
        if (myCache == null)
          myCache = new Dictionary<TreeModelNode, IPresentableItem>();
        myCache[structureElement] = new PresentableItem(item);
      }
      else
      {
        // Clearing first keeps earlier content of item from mixing with the cached text and
        // images.
        item.Clear();
        item.RichText = cachedItem.RichText;
        foreach (var image in cachedItem.Images)
          item.Images.Add(image);
      }
    }

    public void Invalidate(TreeModelNode toModel)
    {
      if (myCache != null)
        myCache.Remove(toModel);
    }
  }
}
