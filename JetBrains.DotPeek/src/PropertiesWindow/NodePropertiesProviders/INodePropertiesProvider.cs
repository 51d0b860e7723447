/*
 * Declares a contract for deciding whether an explorer node has properties to show, and building
 * the object that holds them.
 */
using JetBrains.Annotations;
using JetBrains.DotPeek.ExplorerNodesModel.Nodes;

namespace JetBrains.DotPeek.PropertiesWindow.NodePropertiesProviders
{
  public interface INodePropertiesProvider
  {
    bool IsApplicable(IExplorerNode explorerNode);

    [CanBeNull]
    object GetProperties([NotNull] IExplorerNode explorerNode);
  }
}
