// Stand-in for the platform's presentable item: the text and images shown for a node.
using System.Collections.Generic;
using System.Drawing;
using JetBrains.UI.RichText;

namespace JetBrains.CommonControls
{
  public class PresentableItem : IPresentableItem
  {
    public PresentableItem() { }

    public PresentableItem(IPresentableItem item)
    {
      RichText = item.RichText;
      foreach (var image in item.Images) Images.Add(image);
    }

    public RichText RichText { get; set; }

    public IList<Image> Images { get; } = new List<Image>();

    public void Clear()
    {
      RichText = null;
      Images.Clear();
    }
  }
}
