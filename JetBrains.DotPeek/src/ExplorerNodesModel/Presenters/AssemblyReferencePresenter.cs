/*
 * Shows assembly reference nodes with the target assembly's name and version, and a
 * broken-reference icon when the reference does not resolve.
 */
using JetBrains.CommonControls;
using JetBrains.DotPeek.ComponentModel;
using JetBrains.DotPeek.ExplorerNodesModel.Nodes;
using JetBrains.DotPeek.src;
using JetBrains.ProjectModel.Model2.Assemblies.Interfaces;
using JetBrains.ProjectModel.Model2.References;
using JetBrains.UI.TreeView;

namespace JetBrains.DotPeek.ExplorerNodesModel.Presenters
{
  [DotPeekApplicableProvider]
  public class AssemblyReferencePresenter : ExplorerNodePresenterBase
  {
    public override bool IsApplicable(IExplorerNode node)
    {
      return node is AssemblyReferenceNode;
    }

    public override void Present(IExplorerNode node, IPresentableItem item, JetBrains.TreeModels.TreeModelNode structureElement, PresentationState state)
    {
      var assemblyReferenceNode = node as AssemblyReferenceNode;
      if (assemblyReferenceNode == null)
        return;

      item.Images.Clear();

      var reference = assemblyReferenceNode.Reference;
      if (reference != null)
      {
        // Resolution only picks the icon; the text comes from the reference target, so an
        // unresolved reference still shows what it points at.
        var assembly = reference.ResolveResult();
        item.RichText = PresentNameAndVersion(reference.ReferenceTarget.AssemblyName);

        item.Images.Add(assembly == null ? DotPeekIcons.AssemblyReferenceBroken : DotPeekIcons.AssemblyReference);
        return;
      }
      
      // With no reference, the item gets placeholder text and no icon.
      item.RichText = "$INVALID$";
    }
  }
}
