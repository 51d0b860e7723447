/*
 * Builds read-only property-grid data for resource nodes of a project file in the assembly
 * explorer. IsApplicable accepts only IProjFileResourceNode. GetProperties repeats that type
 * check, so it returns null instead of throwing for any other node. The grid data extends the
 * accessor data with the resource's full path and its project-relative path.
 */
using System.ComponentModel;
using JetBrains.ProjectModel;
using JetBrains.ReSharper.Features.Browsing.AssemblyExplorer.ExplorerNodesModel.Core;
using JetBrains.ReSharper.Features.Browsing.AssemblyExplorer.ExplorerNodesModel.Nodes;
using JetBrains.ReSharper.Features.Browsing.AssemblyExplorer.ExplorerNodesModel.Nodes.ProjFileNodes;
using JetBrains.ReSharper.Features.Browsing.AssemblyExplorer.ProjFileModel;
using JetBrains.ReSharper.Psi;
using JetBrains.Util;

namespace JetBrains.DotPeek.PropertiesWindow.NodePropertiesProviders
{
    [SolutionFeaturePart]
    public class ProjFileResourceNodePropertiesProvider : ProjFileAccessorNodePropertiesProvider
    {
        public override bool IsApplicable(IExplorerNode explorerNode)
        {
            return explorerNode is IProjFileResourceNode;
        }

        public override object GetProperties(IExplorerNode explorerNode)
        {
            var resourceNode = explorerNode as IProjFileResourceNode;
            if (resourceNode == null)
                return null;

            return new ProjFileResourceGridData(resourceNode);
        }

        protected class ProjFileResourceGridData : ProjFileAccessorGridData
        {
            [ReadOnly(true), Category("Resource")]
            public string Path { get; private set; }
            [Category("Resource"), ReadOnly(true)]
            public string RelativePath { get; private set; }

            public ProjFileResourceGridData(IProjFileResourceNode resourceNode)
                : base(resourceNode)
            {
                Path = resourceNode.Path.FullPath;
                // The dash is kept when the node has no project, so RelativePath still holds a
                // value for display and for the hash below.
                RelativePath = "-";
                if (resourceNode.Project != null)
                {
                    RelativePath = resourceNode.Project.GetRelativePath(resourceNode.Path);
                }
            }

            public override int GetHashCode()
            {
                // Combines the base, full-path and relative-path hashes by XOR; a node without a
                // project still hashes through the "-" value.
                return base.GetHashCode() ^ Path.GetHashCode() ^ RelativePath.GetHashCode();
            }
        }
    }
}
