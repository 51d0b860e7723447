/*
 * Shows one field of a binary structure as read-only Field data: its absolute offset as eight hex
 * digits, its name and type, a formatted value and a description. The grid data class is protected
 * rather than private, so subclasses of this provider can reach it.
 */
using System.ComponentModel;
using JetBrains.ReSharper.ExternalSources.MetadataTree.Nodes;
using JetBrains.ReSharper.ExternalSources.MetadataTree.NodePresenters;
using JetBrains.ReSharper.Psi;

namespace JetBrains.DotPeek.PropertiesWindow.NodePropertiesProviders.MetadataTree
{
  [SolutionFeaturePart]
  public class BinaryStructRowNodePropertiesProvider : MetadataTreeNodePropertiesProvider<BinaryStructRowNode>
  {
    protected override MetadataTreeNodeGridData CreateGridData(BinaryStructRowNode node)
    {
      return new BinaryStructRowNodeGridData(node);
    }
    
    protected class BinaryStructRowNodeGridData : MetadataTreeNodeGridData
    {
      [Category("Field")]
      [ReadOnly(true)]
      public string AbsoluteOffset { get; set; }

      [Category("Field")]
      [ReadOnly(true)]
      public string Name { get; set; }

      [Category("Field")]
      [ReadOnly(true)]
      public string Value { get; set; }

      [Category("Field")]
      [ReadOnly(true)]
      public string Type { get; set; }

      [Category("Field")]
      [ReadOnly(true)]
      public string Description { get; set; }
      
      public BinaryStructRowNodeGridData(BinaryStructRowNode node) : base(node)
      {
        AbsoluteOffset = $"0x{node.AbsoluteOffset:X8}";
        Name = node.Row.Name;
        // The value is formatted from the whole row rather than from a raw value, so
        // PresentationUtil decides how it is rendered.
        Value = PresentationUtil.GetBinaryStructRowValuePresentation(node.Row);
        Type = node.Row.Type;
        // When no description can be produced for the row, the field shows "-" instead of being
        // left empty.
        Description = PresentationUtil.TryPresentDescription(node.Row) ?? "-";
      }
    }
  }
}
