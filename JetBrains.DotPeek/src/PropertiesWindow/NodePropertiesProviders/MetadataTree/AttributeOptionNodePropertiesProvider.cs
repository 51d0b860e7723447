/*
 * Builds the read-only Option data shown in the property grid for one attribute option node. The
 * name and description come from the node's option description, and the value is the text Checked
 * or Unchecked. The mask is formatted with the flags type of the nearest value node, found at the
 * parent or the grandparent.
 */
using System.ComponentModel;
using JetBrains.ReSharper.ExternalSources.MetadataTree;
using JetBrains.ReSharper.ExternalSources.MetadataTree.Nodes;
using JetBrains.ReSharper.ExternalSources.MetadataTree.NodePresenters;
using JetBrains.ReSharper.Psi;

namespace JetBrains.DotPeek.PropertiesWindow.NodePropertiesProviders.MetadataTree
{
  [SolutionFeaturePart]
  public class AttributeOptionNodePropertiesProvider : MetadataTreeNodePropertiesProvider<AttributeOptionNode>
  {
    protected override MetadataTreeNodeGridData CreateGridData(AttributeOptionNode node)
    {
      return new AttributeOptionNodeGridData(node);
    }
    
    private class AttributeOptionNodeGridData : MetadataTreeNodeGridData
    {
      [Category("Option")]
      [ReadOnly(true)]
      public string Name { get; set; }

      [Category("Option")]
      [ReadOnly(true)]
      public string Description { get; set; }

      [Category("Option")]
      [ReadOnly(true)]
      public string Value { get; set; }

      [Category("Option")]
      [ReadOnly(true)]
      public string Mask { get; set; }
      
      public AttributeOptionNodeGridData(AttributeOptionNode node) : base(node)
      {
        Name = node.Description.Name;
        Description = node.Description.Description;
        Value = node.IsSet ? "Checked" : "Unchecked";
        // The parent is tried first and the grandparent second, so an option can sit directly
        // under a value node or one level below one.
        var valueNode = node.Parent as IValueNode ?? node.Parent.Parent as IValueNode;
        // When neither ancestor is a value node, the mask shows as an empty string rather than a
        // formatted number.
        Mask = valueNode == null ? "" : PresentationUtil.GetDataPresentation(node.Description.Mask, valueNode.FlagsType);
      }
    }
  }
}
