/*
 * Extends the project file accessor properties for folder nodes by adding the folder's full path
 * and its path relative to the project. The IsApplicable override narrows the match to
 * ProjFileFolderNode. The data class runs the base constructor first, so the project and bound
 * assembly fields are filled before the folder fields.
 */
using System.ComponentModel;

using JetBrains.DotPeek.ExplorerNodesModel.Nodes;
using JetBrains.ReSharper.ExternalSources.AssemblyExplorer.ExportedProject.ProjFileNodes;
using JetBrains.ReSharper.Psi;

namespace JetBrains.DotPeek.PropertiesWindow.NodePropertiesProviders
{
	[SolutionFeaturePart]
	public class ProjFileFolderNodePropertiesProvider : ProjFileAccessorNodePropertiesProvider
	{
		/// <summary>
		/// Without this override, the base check would also match folder nodes through
		/// IProjFileAccessorNode.
		/// </summary>
		public override bool IsApplicable(IExplorerNode explorerNode)
		{
			return explorerNode is ProjFileFolderNode;
		}

		public override object GetProperties(IExplorerNode explorerNode)
		{
			var folderNode = explorerNode as ProjFileFolderNode;
			if (folderNode == null)
				return null;
			return new ProjFileFolderGridData(folderNode);
		}

		protected class ProjFileFolderGridData : ProjFileAccessorGridData
		{
			[Category("Folder"), ReadOnly(true)]
			public string Path { get; private set; }

			[Category("Folder"), ReadOnly(true)]
			public string RelativePath { get; private set; }

			public ProjFileFolderGridData(ProjFileFolderNode folderNode)
				: base(folderNode)
			{
				Path = folderNode.Path.FullPath;
				// Without a project, the relative path stays "-".
				RelativePath = "-";
				if (folderNode.Project != null)
					RelativePath = folderNode.Project.GetRelativePath(folderNode.Path);
			}

			/// <summary>
			/// Adds the two folder paths to the base hash of the project and assembly fields.
			/// </summary>
			public override int GetHashCode()
			{
				return base.GetHashCode() ^ Path.GetHashCode() ^ RelativePath.GetHashCode();
			}
		}
	}
}
