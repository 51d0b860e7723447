/*
 * Shows a metadata heap node's name, item count, size and absolute offset as read-only Heap data.
 * The count and size are plain decimal text, and the offset has eight hex digits, for example
 * 0x0000A000.
 */
using System.ComponentModel;
using JetBrains.ReSharper.ExternalSources.MetadataTree.Nodes;
using JetBrains.ReSharper.Psi;

namespace JetBrains.DotPeek.PropertiesWindow.NodePropertiesProviders.MetadataTree
{
  [SolutionFeaturePart]
  public class MetadataHeapNodePropertiesProvider : MetadataTreeNodePropertiesProvider<MetadataHeapNode>
  {
    protected override MetadataTreeNodeGridData CreateGridData(MetadataHeapNode node)
    {
      return new MetadataHeapNodeGridData(node);
    }
    
    private class MetadataHeapNodeGridData : MetadataTreeNodeGridData
    {
      [Category("Heap")]
      [ReadOnly(true)]
      public string Name { get; set; }

      [Category("Heap")]
      [ReadOnly(true)]
      public string ItemCount { get; set; }

      [Category("Heap")]
      [ReadOnly(true)]
      public string Size { get; set; }

      [Category("Heap")]
      [ReadOnly(true)]
      public string AbsoluteOffset { get; set; }
      
      public MetadataHeapNodeGridData(MetadataHeapNode node) : base(node)
      {
        Name = node.HeapName;
        ItemCount = node.ItemCount.ToString();
        // Unlike ItemCount, which is read as a property, the size comes from a GetSize call made
        // each time this grid data is built.
        Size = node.GetSize().ToString();
        AbsoluteOffset = $"0x{node.AbsoluteOffset:X8}";
      }
    }
  }
}
