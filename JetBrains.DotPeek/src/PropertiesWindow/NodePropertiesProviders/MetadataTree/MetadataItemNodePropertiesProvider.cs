/*
 * Picks one of two grid data shapes for a metadata item node. An item with a non-negative column
 * index gets a Column section on top of the Item section; any other item gets only the Item
 * section. The Item section fills Value, Type, Id and UsagesCount by matching the node's concrete
 * kind. Value and user-string nodes show dashes for Id and usages, while the remaining kinds get a
 * counted number of usages. A node that matches none of these kinds keeps only its offset and
 * usage count.
 */
using System.ComponentModel;
using JetBrains.ReSharper.ExternalSources.MetadataTree.Nodes;
using JetBrains.ReSharper.ExternalSources.MetadataTree.NodePresenters;
using JetBrains.ReSharper.Psi;
using JetBrains.Util;

namespace JetBrains.DotPeek.PropertiesWindow.NodePropertiesProviders.MetadataTree
{
  [SolutionFeaturePart]
  public class MetadataItemNodePropertiesProvider : MetadataTreeNodePropertiesProvider<MetadataItemNode>
  {
    protected override MetadataTreeNodeGridData CreateGridData(MetadataItemNode node)
    {
      // Zero counts as a column index; only negative values fall through to the plain item data.
      if (node.ColumnIndex >= 0)
        return new ColumnItemNodeGridData(node);

      return new ItemNodeGridData(node);
    }

    private class ItemNodeGridData : MetadataTreeNodeGridData
    {
      [Category("Item")]
      [ReadOnly(true)]
      public string UsagesCount { get; set; }

      [Category("Item")]
      [ReadOnly(true)]
      public string Value { get; set; }

      [Category("Item")]
      [ReadOnly(true)]
      public string Id { get; set; }

      [Category("Item")]
      [ReadOnly(true)]
      public string Type { get; set; }

      [Category("Item")]
      [ReadOnly(true)]
      public string AbsoluteOffset { get; set; }
      
      public ItemNodeGridData(MetadataItemNode node) : base(node)
      {
        AbsoluteOffset = $"0x{node.AbsoluteOffset:X8}";

        // This first switch returns for value and user-string nodes before GetUsagesCount is
        // reached, so usages are never counted for those kinds.
        switch (node)
        {
          case ValueNode columnNode:
            Value = PresentationUtil.GetDataPresentation(columnNode);
            if (columnNode.IsFlags())
            {
              // For flags values, the flags breakdown is appended in parentheses after the
              // formatted value.
              Value += " (" + PresentationUtil.PresentFlagsStructure(columnNode) + ")";
            }
            Type = PresentationUtil.TryPresentColumnDataType(columnNode) ?? "-";
            Id = "-";
            UsagesCount = "-";
            return;
          case UserStringNode userStringNode:
            Value = userStringNode.UserString;
            Type = $"#US item";
            Id = $"offset 0x{userStringNode.UserStringOffset:X8}";
            UsagesCount = "-";
            return;
        }
        
        int usagesCount = node.GetUsagesCount();
        UsagesCount = usagesCount.ToString();
        switch (node)
        {
          case MetadataTokenNode tokenNode:
            // The token has eight hex digits, and the RID is given in both decimal and hex, for
            // example RID 5 (0x00000005).
            Value = $"0x{tokenNode.Token.Value:X8}";
            Type = $"Metadata Token ({tokenNode.Token.TableId})";
            Id = $"RID {tokenNode.Token.RID} (0x{tokenNode.Token.RID:X8})";
            return;
          case StringNode stringNode:
            Value = stringNode.String;
            Type = $"#Strings item";
            Id = $"offset 0x{stringNode.StringOffset:X8}";
            return;
          case BlobNode blobNode:
            // A blob that decodes to null shows as an empty string.
            Value = blobNode.MetadataContent.GetDecodedBlob(blobNode.BlobOffset) ?? "";
            Type = $"#Blob item";
            Id = $"offset 0x{blobNode.BlobOffset:X8}";
            return;
          case GuidNode guidNode:
            Value = guidNode.Guid.ToString();
            Type = "#GUID item";
            // The GUID index uses four hex digits, for example index 3 (0x0003).
            Id = $"index {guidNode.GuidIndex} (0x{guidNode.GuidIndex:X4})";
            return;
        }
      }
    }

    private class ColumnItemNodeGridData : ItemNodeGridData
    {
      [Category("Column")]
      [ReadOnly(true)]
      public string Name { get; set; }

      [Category("Column")]
      [ReadOnly(true)]
      public string Index { get; set; }

      [Category("Column")]
      [ReadOnly(true)]
      public string DataType { get; set; }

      [Category("Column")]
      [ReadOnly(true)]
      public string Table { get; set; }
      
      public ColumnItemNodeGridData(MetadataItemNode node) : base(node)
      {
        // A column item must sit under a metadata token node, because that node's table id fills
        // Table; the assertion fails when the parent has any other type.
        MetadataTokenNode parent = node.Parent as MetadataTokenNode;
        Assertion.AssertNotNull(parent, "parent != null");

        // By this point the base constructor has already filled the Item section, so only the
        // Column properties are set here.
        Index = node.ColumnIndex.ToString();
        Name = PresentationUtil.TryPresentColumnName(node) ?? "-";
        DataType = PresentationUtil.TryPresentColumnDataType(node) ?? "-";
        Table = parent.Token.TableId.ToString();
      }
    }
  }
}
