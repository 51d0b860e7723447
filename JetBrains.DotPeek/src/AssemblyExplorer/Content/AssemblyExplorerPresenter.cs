/*
 * Decides how assembly explorer nodes are drawn, with the constructor registering one presenter
 * per value type. Declared-element nodes are drawn from their current valid declared element.
 * Explorer nodes, whether given directly or wrapped in a tree model node, are handed to the
 * solution's ExplorerModelManager. Unwrap maps a declared-element node to its element.
 */
using JetBrains.ReSharper.Features.Shared.TreePsiBrowser;
using JetBrains.TreeModels;
using JetBrains.UI.TreeView;
using JetBrains.ReSharper.Psi;
using JetBrains.DotPeek.ExplorerNodesModel.Nodes;
using JetBrains.CommonControls;
using JetBrains.ProjectModel;
using JetBrains.DotPeek.ExplorerNodesModel;

namespace JetBrains.DotPeek.AssemblyExplorer.Content
{
  public class AssemblyExplorerPresenter : TreeModelBrowserPresenter
  {
    public AssemblyExplorerPresenter()
    {
      DrawElementExtensions = true;
      Present<TreeModelNode>(PresentTreeModelNode);
      Present<DeclaredElementNode>(PresentDeclaredElementNode);
      Present<IExplorerNode>(PresentExplorerNode);
    }

    private void PresentDeclaredElementNode(DeclaredElementNode value, IPresentableItem item,
      TreeModelNode structureelement, PresentationState state)
    {
      IDeclaredElement declaredElement = value.Envoy.GetValidDeclaredElement();

      // If the element is no longer valid, the item is left as it is.
      if (declaredElement == null)
        return;

      UpdateItem(declaredElement, structureelement, item, state);
    }

    private void PresentExplorerNode(IExplorerNode value, IPresentableItem item,
      TreeModelNode structureElement, PresentationState state)
    {
      var modelManager = value.Model.Solution.GetComponent<ExplorerModelManager>();
      modelManager.PresentExplorerNode(value, item, structureElement, state);
    }

    private void PresentTreeModelNode(TreeModelNode value, IPresentableItem item, TreeModelNode structureElement, PresentationState state)
    {
      // Tree nodes whose data is not an explorer node get no presentation here.
      var node = value.DataValue as IExplorerNode;
      if (node == null)
        return;
      var modelManager = node.Model.Solution.GetComponent<ExplorerModelManager>();
      modelManager.PresentExplorerNode(node, item, structureElement, state);
    }

    /// <summary>
    /// A declared-element node unwraps to its current valid element, which may be null; every other
    /// value goes to the base.
    /// </summary>
    protected override object Unwrap(object value)
    {
      var container = value as DeclaredElementNode;
      if (container != null)
        return container.Envoy.GetValidDeclaredElement();

      return base.Unwrap(value);
    }
  }
}
