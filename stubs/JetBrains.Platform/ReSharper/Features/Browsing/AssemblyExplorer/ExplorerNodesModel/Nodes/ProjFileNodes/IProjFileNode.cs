// Stand-in for the platform's node of a project exported from an assembly.
using JetBrains.ReSharper.ExternalSources.AssemblyExplorer.ExportedProject.ProjFileNodes;

namespace JetBrains.ReSharper.Features.Browsing.AssemblyExplorer.ExplorerNodesModel.Nodes.ProjFileNodes
{
  public interface IProjFileNode : IProjFileAccessorNode
  {
  }
}
