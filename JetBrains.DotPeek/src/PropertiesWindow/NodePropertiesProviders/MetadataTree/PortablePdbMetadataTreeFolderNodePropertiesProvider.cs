/*
 * Shows properties of a portable PDB folder node in the metadata tree. The provider builds grid
 * data that adds three read-only values under a "Pdb" category: the real file location, the PDB
 * file and the signature.
 */
using System.ComponentModel;
using JetBrains.Application.BuildScript.Application.Zones;
using JetBrains.ReSharper.ExternalSources.MetadataTree.Nodes;
using JetBrains.ReSharper.Feature.Services.ExternalSources;
using JetBrains.ReSharper.Psi;

namespace JetBrains.DotPeek.PropertiesWindow.NodePropertiesProviders.MetadataTree
{
    [SolutionFeaturePart]
    public class PortablePdbMetadataTreeFolderNodePropertiesProvider :
        MetadataTreeNodePropertiesProvider<PortablePdbMetadataTreeFolderNode>
    {
        protected override MetadataTreeNodeGridData CreateGridData(PortablePdbMetadataTreeFolderNode node)
        {
            return new PortablePdbNodeGridData(node);
        }

        /// <summary>
        /// The Category and ReadOnly attributes group these properties under "Pdb" in a property
        /// grid and keep them from being edited there.
        /// </summary>
        private class PortablePdbNodeGridData : MetadataTreeNodeGridData
        {
            [Category("Pdb")]
            [ReadOnly(true)]
            public string RealLocation { get; set; }

            [Category("Pdb")]
            [ReadOnly(true)]
            public string File { get; set; }

            [Category("Pdb")]
            [ReadOnly(true)]
            public string Signature { get; set; }

            public PortablePdbNodeGridData(PortablePdbMetadataTreeFolderNode node)
                : base(node)
            {
                RealLocation = node.MetadataContent.FilePath.FullPath;
                // A null PDB file name or signature is shown as "-" instead of an empty cell.
                File = node.PdbFile ?? "-";
                Signature = node.Signature ?? "-";
            }
        }
    }

    /// <summary>
    /// Zone marker that makes this namespace's components require the MetadataTreeZone.
    /// </summary>
    [ZoneMarker]
    public class ZoneMarker : IRequire<MetadataTreeZone>
	{
	}
}
