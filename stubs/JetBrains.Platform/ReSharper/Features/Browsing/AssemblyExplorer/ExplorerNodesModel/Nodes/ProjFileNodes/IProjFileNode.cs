// Stand-in for the platform's node of a project exported from an assembly.
namespace JetBrains.ReSharper.Features.Browsing.AssemblyExplorer.ExplorerNodesModel.Nodes.ProjFileNodes
{
  public interface IProjFileNode
  {
  }
}
