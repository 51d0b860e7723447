/*
 * Builds the File section for a headers folder node from the file behind its metadata content: its
 * name, SHA-1 hash, size and its created, modified and accessed times in local time. The hash and
 * name are always set. Size and the three times stay null when the path returns no file info.
 */
using System.ComponentModel;
using JetBrains.DotPeek.Utils;
using JetBrains.ReSharper.ExternalSources.MetadataTree.Nodes;
using JetBrains.ReSharper.Psi;
using JetBrains.Util;

namespace JetBrains.DotPeek.PropertiesWindow.NodePropertiesProviders.MetadataTree
{
  [SolutionFeaturePart]
  public class HeadersFolderNodePropertiesProvider : MetadataTreeNodePropertiesProvider<HeadersFolderNode>
  {
    protected override MetadataTreeNodeGridData CreateGridData(HeadersFolderNode node)
    {
      return new HeadersFolderNodeGridData(node);
    }
    
    private class HeadersFolderNodeGridData : MetadataTreeNodeGridData
    {
      [Category("File")]
      [ReadOnly(true)]
      public string Name { get; set; }

      [Category("File")]
      [ReadOnly(true)]
      public string Size { get; set; }

      [Category("File")]
      [ReadOnly(true)]
      public string Created { get; set; }

      [Category("File")]
      [ReadOnly(true)]
      public string Modified { get; set; }

      [Category("File")]
      [ReadOnly(true)]
      public string Accessed { get; set; }

      [Category("File")]
      [ReadOnly(true)]
      public string SHA1 { get; set; }
      
      public HeadersFolderNodeGridData(HeadersFolderNode node) : base(node)
      {
        // The hash is set before the info check, so it is filled in even when the file info is
        // missing.
        SHA1 = node.MetadataContent.GetSha1();
        
        FileSystemPath path = node.MetadataContent.FilePath;
        Name = path.Name;
        FileSystemEntryInfo info = path.Info;
        if (info == null) return;

        // Shows the raw byte count followed by the FormatSize text in parentheses, for example
        // 2048 bytes followed by the formatted size.
        Size = $"{info.Length} bytes ({PresentationUtil.FormatSize(info.Length)})";
        // The stored UTC times are converted to local time and printed with the default DateTime
        // ToString format for the current culture.
        Created = info.CreationTimeUtc.ToLocalTime().ToString();
        Modified = info.ModificationTimeUtc.ToLocalTime().ToString();
        Accessed = info.AccessTimeUtc.ToLocalTime().ToString();
      }
    }
  }
}
