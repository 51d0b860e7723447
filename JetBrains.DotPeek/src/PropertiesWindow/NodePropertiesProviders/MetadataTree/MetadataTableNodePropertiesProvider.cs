/*
 * Shows a metadata table node as read-only Table data: the name of its table id, its row count
 * taken from the node's item count, a text layout of its columns, and its absolute offset as eight
 * hex digits.
 */
using System.ComponentModel;
using JetBrains.ReSharper.ExternalSources.MetadataTree;
using JetBrains.ReSharper.ExternalSources.MetadataTree.Nodes;
using JetBrains.ReSharper.ExternalSources.MetadataTree.NodePresenters;
using JetBrains.ReSharper.Psi;
using JetBrains.Util;

namespace JetBrains.DotPeek.PropertiesWindow.NodePropertiesProviders.MetadataTree
{
  [SolutionFeaturePart]
  public class MetadataTableNodePropertiesProvider : MetadataTreeNodePropertiesProvider<MetadataTableNode>
  {
    protected override MetadataTreeNodeGridData CreateGridData(MetadataTableNode node)
    {
      return new MetadataTableNodeGridData(node);
    }
    
    private class MetadataTableNodeGridData : MetadataTreeNodeGridData
    {
      [Category("Table")]
      [ReadOnly(true)]
      public string Name { get; set; }

      [Category("Table")]
      [ReadOnly(true)]
      public string RowCount { get; set; }

      [Category("Table")]
      [ReadOnly(true)]
      public string Columns { get; set; }

      [Category("Table")]
      [ReadOnly(true)]
      public string AbsoluteOffset { get; set; }
      
      public MetadataTableNodeGridData(MetadataTableNode node) : base(node)
      {
        Name = node.TableId.ToString();
        // The row count is the node's item count, printed in decimal.
        RowCount = node.ItemCount.ToString();
        // The column text is built from the table id alone, so every table with the same id shows
        // the same structure whatever rows it holds.
        Columns = PresentationUtil.PresentTableStructure(node.TableId);
        AbsoluteOffset = $"0x{node.AbsoluteOffset:X8}";
      }
    }
  }
}
