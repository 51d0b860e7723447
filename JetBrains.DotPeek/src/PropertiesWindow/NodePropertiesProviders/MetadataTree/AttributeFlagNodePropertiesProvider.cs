/*
 * Gives the property grid the details of one flag within a metadata attribute flags value: its
 * name, description, whether it is set, and its mask. The generic base handles the node type, and
 * the override of CreateGridData supplies the data object for the flag.
 */
using System.ComponentModel;

using JetBrains.DotPeek.PropertiesWindow.NodePropertiesProviders.MetadataTree;
using JetBrains.ReSharper.ExternalSources.MetadataTree.NodePresenters;
using JetBrains.ReSharper.ExternalSources.MetadataTree.Nodes;
using JetBrains.ReSharper.Psi;

namespace JetBrains.DotPeek.PropertiesWindow.NodePropertiesProviders.MetadataTree
{
	[SolutionFeaturePart]
	public class AttributeFlagNodePropertiesProvider : MetadataTreeNodePropertiesProvider<AttributeFlagNode>
	{
		protected override MetadataTreeNodeGridData CreateGridData(AttributeFlagNode node)
		{
			return new AttributeFlagNodeGridData(node);
		}

		private class AttributeFlagNodeGridData : MetadataTreeNodeGridData
		{
			[Category("Flag"), ReadOnly(true)]
			public string Name { get; set; }

			[Category("Flag"), ReadOnly(true)]
			public string Description { get; set; }

			[Category("Flag"), ReadOnly(true)]
			public string Value { get; set; }

			[Category("Flag"), ReadOnly(true)]
			public string Mask { get; set; }

			public AttributeFlagNodeGridData(AttributeFlagNode node) : base(node)
			{
				Name = node.Description.Name;
				Description = node.Description.Description;
				// Shows the flag's state as text rather than as a boolean.
				Value = node.IsSet ? "Set" : "Unset";
				// The mask is formatted with the parent node's FlagsType, so it is presented in
				// the same way as the parent's flags.
				Mask = PresentationUtil.GetDataPresentation(node.Description.Mask, node.Parent.FlagsType);
			}
		}
	}
}
