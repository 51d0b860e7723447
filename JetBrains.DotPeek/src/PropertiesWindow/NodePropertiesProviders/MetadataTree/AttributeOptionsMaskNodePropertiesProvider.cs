/*
 * Supplies read-only Options mask data in the property grid for an options-mask node. Every value
 * comes from the node's mask description combined with its parent's flags value and flags type.
 * The part of the flags value selected by the mask and the mask itself are both formatted for that
 * type, and the checked options are rendered as text.
 */
using System.ComponentModel;
using JetBrains.ReSharper.ExternalSources.MetadataTree.Nodes;
using JetBrains.ReSharper.ExternalSources.MetadataTree.NodePresenters;
using JetBrains.ReSharper.Psi;

namespace JetBrains.DotPeek.PropertiesWindow.NodePropertiesProviders.MetadataTree
{
  [SolutionFeaturePart]
  public class AttributeOptionsMaskNodePropertiesProvider : MetadataTreeNodePropertiesProvider<AttributeOptionsMaskNode>
  {
    protected override MetadataTreeNodeGridData CreateGridData(AttributeOptionsMaskNode node)
    {
      return new AttributeOptionsMaskNodeGridData(node);
    }
    
    private class AttributeOptionsMaskNodeGridData : MetadataTreeNodeGridData
    {
      [Category("Options mask")]
      [ReadOnly(true)]
      public string Name { get; set; }

      [Category("Options mask")]
      [ReadOnly(true)]
      public string Description { get; set; }

      [Category("Options mask")]
      [ReadOnly(true)]
      public string MaskedValue { get; set; }

      [Category("Options mask")]
      [ReadOnly(true)]
      public string Mask { get; set; }
      
      [Category("Options mask")]
      [ReadOnly(true)]
      public string CheckedOptions { get; set; }
      
      public AttributeOptionsMaskNodeGridData(AttributeOptionsMaskNode node) : base(node)
      {
        Name = node.Description.Name;
        Description = node.Description.Description;
        // The parent's full flags value goes into GetMaskedValue, and the result is formatted with
        // the parent's flags type, the same type the Mask line below uses.
        MaskedValue = PresentationUtil.GetDataPresentation(
          node.Description.GetMaskedValue(node.Parent.FlagsValue), node.Parent.FlagsType);
        Mask = PresentationUtil.GetDataPresentation(node.Description.Mask, node.Parent.FlagsType);
        // This reads the same parent flags value as MaskedValue, so MaskedValue, Mask and
        // CheckedOptions all describe one flags value.
        CheckedOptions = node.Description.PresentCheckedOptions(node.Parent.FlagsValue);
      }
    }
  }
}
