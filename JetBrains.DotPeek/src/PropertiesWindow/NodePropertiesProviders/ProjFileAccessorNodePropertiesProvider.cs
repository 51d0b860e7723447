/*
 * Shows the properties of a project file accessor node: the project file path, plus the name,
 * first file location and runtime of the assembly bound to the project. The nested data class is
 * protected, so the folder and item providers can build on it with base(...) and add their own
 * fields.
 */
using System.ComponentModel;
using System.Linq;

using JetBrains.ProjectModel.Model2.Assemblies.Interfaces;
using JetBrains.DotPeek.ExplorerNodesModel.Nodes;
using JetBrains.ReSharper.ExternalSources.AssemblyExplorer.ExportedProject.ProjFileModel;
using JetBrains.ReSharper.ExternalSources.AssemblyExplorer.ExportedProject.ProjFileNodes;
using JetBrains.ReSharper.Feature.Services.Util;
using JetBrains.ReSharper.Psi;
using JetBrains.ReSharper.Resources.Shell;
using JetBrains.Application;

namespace JetBrains.DotPeek.PropertiesWindow.NodePropertiesProviders
{
	[SolutionFeaturePart]
	public class ProjFileAccessorNodePropertiesProvider : INodePropertiesProvider
	{
		/// <summary>
		/// This is virtual so that derived providers can narrow the match to their own node types.
		/// </summary>
		public virtual bool IsApplicable(IExplorerNode explorerNode)
		{
			return explorerNode is IProjFileAccessorNode;
		}

		public virtual object GetProperties(IExplorerNode explorerNode)
		{
			var accessorNode = explorerNode as IProjFileAccessorNode;
			if (accessorNode == null)
				return null;
			return new ProjFileAccessorGridData(accessorNode);
		}

		protected class ProjFileAccessorGridData
		{
			[Category("Project"), ReadOnly(true)]
			public string FullPath { get; private set; }

			[Category("Bound Assembly"), ReadOnly(true)]
			public string Name { get; set; }

			[Category("Bound Assembly"), ReadOnly(true)]
			public string Location { get; set; }
				
			[Category("Bound Assembly"), ReadOnly(true)]
			public string Runtime { get; set; }

			/// <summary>
			/// Every property starts as "-" and is filled step by step, and each early return
			/// leaves the later ones at "-". For example, a project with no valid assembly shows
			/// its path, but Name, Location and Runtime stay "-".
			/// </summary>
			public ProjFileAccessorGridData(IProjFileAccessorNode projFileAccessorNode)
			{
				FullPath = "-";
				Name = "-";
				Location = "-";
				Runtime = "-";
				var project = projFileAccessorNode.Project;
				if (project == null)
					return;
				FullPath = project.Path.FullPath;
				var assembly = project.Assembly;
				if (assembly == null || !assembly.IsValid())
					return;
				Name = assembly.FullAssemblyName;
				// The assembly's files are read under a read lock cookie that is released when the
				// using block ends. Only the first file is shown, and Runtime is taken from that
				// same file.
				using (ReadLockCookie.Create())
				{
					var file = assembly.GetFiles().FirstOrDefault();
					if (file == null)
						return;
					Location = file.Location.FullPath;
					Runtime = AssemblyVersionUtil.GetRuntime(file);
				}
			}

			public override int GetHashCode()
			{
				return FullPath.GetHashCode() ^ Name.GetHashCode() ^ Location.GetHashCode() ^ Runtime.GetHashCode();
			}
		}
	}
}
