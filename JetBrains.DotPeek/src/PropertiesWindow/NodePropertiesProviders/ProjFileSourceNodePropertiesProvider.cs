/*
 * Property-grid provider for ProjectFileSourceNode entries of a project file shown in the assembly
 * explorer, shown under a "Source File" category. GetProperties returns null for other node types.
 * For a source node it wraps the node in grid data that holds the file's full path and its path
 * relative to the owning project.
 */
using System.ComponentModel;
using JetBrains.ProjectModel;
using JetBrains.ReSharper.Features.Browsing.AssemblyExplorer.ExplorerNodesModel.Core;
using JetBrains.ReSharper.Features.Browsing.AssemblyExplorer.ExplorerNodesModel.Nodes.ProjFileNodes;
using JetBrains.ReSharper.Psi;
using JetBrains.Util;

namespace JetBrains.DotPeek.PropertiesWindow.NodePropertiesProviders
{
    [SolutionFeaturePart]
    public class ProjFileSourceNodePropertiesProvider : ProjFileAccessorNodePropertiesProvider
    {
        public override bool IsApplicable(IExplorerNode explorerNode)
        {
            return explorerNode is ProjectFileSourceNode;
        }

        public override object GetProperties(IExplorerNode explorerNode)
        {
            var sourceNode = explorerNode as ProjectFileSourceNode;
            if (sourceNode == null)
                return null;

            return new ProjFileSourceGridData(sourceNode);
        }

        protected class ProjFileSourceGridData : ProjFileAccessorGridData
        {
            [ReadOnly(true), Category("Source File")]
            public string Path { get; private set; }

            [ReadOnly(true), Category("Source File")]
            public string RelativePath { get; private set; }

            public ProjFileSourceGridData(ProjectFileSourceNode sourceNode)
                : base(sourceNode)
            {
                Path = sourceNode.Path.FullPath;
                // "-" is shown when the node has no project, because a relative path needs the
                // project as its base.
                RelativePath = "-";
                if (sourceNode.Project != null)
                {
                    RelativePath = sourceNode.Project.GetRelativePath(sourceNode.Path);
                }
            }

            public override int GetHashCode()
            {
                // XOR of the base hash with both path hashes; two nodes with equal base data and
                // equal paths hash alike.
                return base.GetHashCode() ^ Path.GetHashCode() ^ RelativePath.GetHashCode();
            }
        }
    }
}
