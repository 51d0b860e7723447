/*
 * Shows the full path, attributes and modification time of file system path nodes. Assembly file
 * nodes and project file accessor nodes are left out, because the providers in their own files
 * handle them. The nested data object reads the file information once, when it is built.
 */
using System.ComponentModel;
using System.IO;

using JetBrains.DotPeek.ExplorerNodesModel.Nodes;
using JetBrains.ReSharper.ExternalSources.AssemblyExplorer.ExportedProject.ProjFileNodes;
using JetBrains.ReSharper.Feature.Services.Util;
using JetBrains.ReSharper.Psi;
using JetBrains.Util;

namespace JetBrains.DotPeek.PropertiesWindow.NodePropertiesProviders
{
	[SolutionFeaturePart]
	public class FileSystemPathNodePropertiesProvider : INodePropertiesProvider
	{
		public virtual bool IsApplicable(IExplorerNode explorerNode)
		{
			// This excludes the node types handled by AssemblyFileNodePropertiesProvider and
			// ProjFileAccessorNodePropertiesProvider.
			return (explorerNode is IFileSystemPathNode) && !(explorerNode is IAssemblyFileNode || explorerNode is IProjFileAccessorNode);
		}

		public virtual object GetProperties(IExplorerNode explorerNode)
		{
			var pathNode = explorerNode as IFileSystemPathNode;
			if (pathNode == null)
				return null;
			// The exclusion is repeated here so that a direct call for an excluded node still
			// returns null.
			if (explorerNode is IAssemblyFileNode || explorerNode is IProjFileAccessorNode)
				return null;
			return new FileSystemPathGridData(pathNode.Path);
		}

		protected class FileSystemPathGridData
		{
			[Category("File Properties"), ReadOnly(true)]
			public string FullPath { get; set; }
		
			[Category("File Properties"), ReadOnly(true)]
			public string Attributes { get; set; }
		
			[Category("File Properties"), ReadOnly(true)]
			public string ModificationTime { get; set; }

			/// <summary>
			/// FullPath is always filled. An IOException while reading the time or the attributes
			/// sets both to "-", even if the time was already read.
			/// </summary>
			public FileSystemPathGridData(FileSystemPath path)
			{
				FullPath = path.FullPath;
				try
				{
					// "F" gives the full long date and long time pattern of the current culture,
					// applied to the UTC time.
					ModificationTime = path.FileModificationTimeUtc.ToString("F");
					// A null Info is shown as "Normal".
					Attributes = ((path.Info != null) ? (FileAttributes) path.Info.Attributes : FileAttributes.Normal).ToString();
				}
				catch (IOException)
				{
					ModificationTime = "-";
					Attributes = "-";
				}
			}
			
			public override int GetHashCode()
			{
				return FullPath.GetHashCode() ^ Attributes.GetHashCode() ^ ModificationTime.GetHashCode();
			}
		}
	}
}
