/*
 * Fills the Header section for a binary-structure node with the struct name, its absolute offset
 * as eight hex digits and a byte size. The size starts from the struct's own size. For some node
 * kinds it also adds the sizes of the structures grouped under that node, so the reported size
 * covers nested headers, streams or entries. A directories folder node gets dashes in every field.
 */
using System.ComponentModel;
using JetBrains.ReSharper.ExternalSources.MetadataTree.Nodes;
using JetBrains.ReSharper.Psi;

namespace JetBrains.DotPeek.PropertiesWindow.NodePropertiesProviders.MetadataTree
{
  [SolutionFeaturePart]
  public class BinaryStructNodePropertiesProvider : MetadataTreeNodePropertiesProvider<BinaryStructNode>
  {
    protected override MetadataTreeNodeGridData CreateGridData(BinaryStructNode node)
    {
      return new BinaryStructNodeGridData(node);
    }
    
    private class BinaryStructNodeGridData : MetadataTreeNodeGridData
    {
      [Category("Header")]
      [ReadOnly(true)]
      public string Name { get; set; }

      [Category("Header")]
      [ReadOnly(true)]
      public string AbsoluteOffset { get; set; }

      [Category("Header")]
      [ReadOnly(true)]
      public string Size { get; set; }
      
      public BinaryStructNodeGridData(BinaryStructNode node) : base(node)
      {
        // This is checked first and returns early, so none of the struct or content lookups below
        // run for this node kind.
        if (node is DirectoriesFolderNode)
        {
          Name = "-";
          Size = "-";
          AbsoluteOffset = "-";
          return;
        }
        
        Name = node.Struct.Name;
        // For example, an offset of 512 shows as 0x00000200.
        AbsoluteOffset = $"0x{node.AbsoluteOffset:X8}";
        int size = node.Struct.Size;

        // Each kind check below is a separate if rather than an else chain, so a node that matches
        // more than one type adds every matching amount.
        if (node is NtHeadersNode)
        {
          size += node.MetadataContent.FileHeader.Size + node.MetadataContent.OptionalHeader.Size + node.MetadataContent.DataDirectories.Size;
        }

        if (node is OptionalHeaderNode)
        {
          size += node.MetadataContent.DataDirectories.Size;
        }

        if (node is SectionHeadersFolderNode)
        {
          foreach (var header in node.MetadataContent.SectionHeaders)
          {
            size += header.Size;
          }
        }

        if (node is MetadataHeaderNode)
        {
          foreach (var streamHeader in node.MetadataContent.StreamHeaders)
          {
            size += streamHeader.Size;
          }
          size += node.MetadataContent.TablesHeader.Size;

          // The PDB stream's size is added only when the stream is present.
          if (node.MetadataContent.PdbStream != null)
          {
            size += node.MetadataContent.PdbStream.Size;
          }
        }

        if (node is DebugDirectoryNode)
        {
          // Adds 28 per debug directory entry, so 3 entries add 84 to the struct's own size.
          size += node.MetadataContent.DebugDirectoryEntries.Length * 28;
        }  

        Size = size.ToString();
      }
    }
  }
}
