// Stand-in for the platform's presentable item: the text and images that a tree shows for a node.
using System.Collections.Generic;
using System.Drawing;
using JetBrains.Annotations;

namespace JetBrains.CommonControls
{
  public interface IPresentableItem
  {
    [CanBeNull] UI.RichText.RichText RichText { get; set; }

    [NotNull] IList<Image> Images { get; }

    void Clear();
  }
}
