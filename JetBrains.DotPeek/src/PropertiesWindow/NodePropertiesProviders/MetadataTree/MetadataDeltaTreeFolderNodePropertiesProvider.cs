/*
 * Supplies properties-window data for metadata delta folder nodes: the override wraps each node in
 * a grid object whose constructor copies the node's generation, EnC ids and delta stream path into
 * strings shown under one category.
 */
using JetBrains.ReSharper.ExternalSources.MetadataTree.Nodes;

namespace JetBrains.DotPeek.PropertiesWindow.NodePropertiesProviders.MetadataTree
{
  using System.ComponentModel;
  using JetBrains.ReSharper.Psi;

  [SolutionFeaturePart]
  public class MetadataDeltaTreeFolderNodePropertiesProvider : MetadataTreeNodePropertiesProvider<MetadataDeltaTreeFolderNode>
  {
    protected override MetadataTreeNodeGridData CreateGridData(MetadataDeltaTreeFolderNode node)
      => new MetadataDeltaNodeGridData(node);

    private class MetadataDeltaNodeGridData : MetadataTreeNodeGridData
    {
      /// <summary>
      /// ReadOnly(true) keeps the property grid from editing these values, even though the setters
      /// are public.
      /// </summary>
      [Category("MetadataDelta")]
      [ReadOnly(true)]
      public string Generation { get; set; }

      [Category("MetadataDelta")]
      [ReadOnly(true)]
      public string EncId { get; set; }

      [Category("MetadataDelta")]
      [ReadOnly(true)]
      public string EncBaseId { get; set; }

      [Category("MetadataDelta")]
      [ReadOnly(true)]
      public string DeltaStream { get; set; }

      /// <summary>
      /// The values are read once here, so later changes on the node do not appear until new grid
      /// data is created.
      /// </summary>
      public MetadataDeltaNodeGridData(MetadataDeltaTreeFolderNode node) : base(node)
      {
        Generation = node.Generation.ToString();
        EncId = node.MetadataContent.EncId.ToString();
        EncBaseId = node.MetadataContent.EncBaseId.ToString();
        DeltaStream = node.MetadataPath.ToString();
      }
    }
  }
}
