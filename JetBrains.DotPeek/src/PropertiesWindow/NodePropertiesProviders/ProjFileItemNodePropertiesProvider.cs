/*
 * Extends the project file accessor properties for item nodes by adding the file's full path, its
 * path relative to the project and its item type. The IsApplicable override narrows the match to
 * ProjectFileItemNode. The data class runs the base constructor first, so the project and bound
 * assembly fields come before the file fields.
 */
using System.ComponentModel;

using JetBrains.DotPeek.ExplorerNodesModel.Nodes;
using JetBrains.ReSharper.ExternalSources.AssemblyExplorer.ExportedProject.ProjFileNodes;
using JetBrains.ReSharper.Psi;

namespace JetBrains.DotPeek.PropertiesWindow.NodePropertiesProviders
{
	[SolutionFeaturePart]
	public class ProjFileItemNodePropertiesProvider : ProjFileAccessorNodePropertiesProvider
	{
		public override bool IsApplicable(IExplorerNode explorerNode)
		{
			return explorerNode is ProjectFileItemNode;
		}

		public override object GetProperties(IExplorerNode explorerNode)
		{
			var itemNode = explorerNode as ProjectFileItemNode;
			if (itemNode == null)
				return null;
			return new ProjFileItemGridData(itemNode);
		}

		protected class ProjFileItemGridData : ProjFileAccessorGridData
		{
			[Category("File"), ReadOnly(true)]
			public string Path { get; private set; }

			[Category("File"), ReadOnly(true)]
			public string RelativePath { get; private set; }

			[Category("File"), ReadOnly(true)]
			public string Type { get; private set; }

			public ProjFileItemGridData(ProjectFileItemNode itemNode)
				: base(itemNode)
			{
				Path = itemNode.Path.FullPath;
				// Type is the name of the item's element in the project file.
				Type = itemNode.ItemElement.Name;
				// When the node has no project, RelativePath stays "-".
				RelativePath = "-";
				if (itemNode.Project != null)
					RelativePath = itemNode.Project.GetRelativePath(itemNode.Path);
			}

			/// <summary>
			/// Adds the type and both paths to the base hash of the project and assembly fields.
			/// </summary>
			public override int GetHashCode()
			{
				return base.GetHashCode() ^ Type.GetHashCode() ^ Path.GetHashCode() ^ RelativePath.GetHashCode();
			}
		}
	}
}
