/*
 * Shows the properties of an assembly reference node: the referenced full name, the metadata token
 * and, when the reference resolves, the target platform and the location of the first file of the
 * resolved assembly. The nested data object works out every value once, in its constructor. When a
 * resolve step fails, "-" or an explanatory text stays in place.
 */
using System.ComponentModel;
using System.Linq;

using JetBrains.DotPeek.PropertiesWindow.NodePropertiesProviders;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.Assemblies.Impl;
using JetBrains.ProjectModel.Model2.Assemblies.Interfaces;
using JetBrains.DotPeek.ExplorerNodesModel.Nodes;
using JetBrains.ReSharper.Feature.Services.Util;
using JetBrains.ReSharper.Psi;
using JetBrains.ReSharper.Resources.Shell;
using JetBrains.Application;

namespace JetBrains.DotPeek.PropertiesWindow.NodePropertiesProviders
{
	[SolutionFeaturePart]
	public class AssemblyReferenceNodePropertiesProvider : INodePropertiesProvider
	{
		public bool IsApplicable(IExplorerNode explorerNode)
		{
			return explorerNode is IAssemblyReferenceNode;
		}

		public object GetProperties(IExplorerNode explorerNode)
		{
			var referenceNode = explorerNode as IAssemblyReferenceNode;
			if (referenceNode == null)
				return null;
			return new AssemblyReferenceData(referenceNode);
		}

		private class AssemblyReferenceData
		{
			/// <summary>
			/// Defaults are set first, so every early return still leaves all four properties
			/// filled. Location keeps the "can't resolve" text unless a file that is not missing is
			/// found.
			/// </summary>
			public AssemblyReferenceData(IAssemblyReferenceNode referenceNode)
			{
				Assembly = referenceNode.TargetAssemblyName.FullName;
				Platform = "-";
				Location = "Can't resolve assembly reference";
				// A token that is not nil shows as eight hex digits; for example, value 0x23000001
				// gives "23000001".
				Token = referenceNode.AssemblyReferenceToken != Metadata.Access.MetadataToken.Nil
					? $"{referenceNode.AssemblyReferenceToken.Value:X8}"
					: "-";

				var reference = referenceNode.Reference;
				if (reference == null || !reference.IsValid())
					return;
				var target = reference.GetModuleToAssemblyResolveResult();
				if (target == null || !target.IsValid()) 
					return;
				Platform = AssemblyVersionUtil.GetPlatformShortName(target.TargetFrameworkId);

				// The resolved assembly's files are listed while the read lock cookie is held. The
				// cookie is released when the using block ends, including on the early return.
				using (ReadLockCookie.Create())
				{
					var file = target.GetFiles().FirstOrDefault();
					if (file == null || file.IsMissing)
						return;
					Location = file.Location.FullPath;
				}
			}

			/// <summary>
			/// Combines all four displayed values with XOR.
			/// </summary>
			public override int GetHashCode()
			{
				return Assembly.GetHashCode() ^ Location.GetHashCode() ^ Platform.GetHashCode() ^ Token.GetHashCode();
			}

			[Category("Reference"), ReadOnly(true)]
			public string Assembly { get; set; }

			[Category("Reference"), ReadOnly(true)]
			public string Location { get; set; }

			[Category("Reference"), ReadOnly(true)]
			public string Platform { get; set; }

			[Category("Reference"), ReadOnly(true)]
			public string Token { get; set; }
		}
	}
}
