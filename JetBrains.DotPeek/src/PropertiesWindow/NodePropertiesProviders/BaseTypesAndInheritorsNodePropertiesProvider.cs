/*
 * Shows properties for recursion-cause nodes in the base types and inheritors tree. Such a node
 * passes only if it is an IRecursionCauseNode and the base provider also accepts it, and its
 * declared element is resolved from its parent node rather than from the node itself.
 */
using JetBrains.Annotations;
using JetBrains.DotPeek.ExplorerNodesModel.Nodes;
using JetBrains.ReSharper.Psi;
using JetBrains.ReSharper.Psi.Files;

namespace JetBrains.DotPeek.PropertiesWindow.NodePropertiesProviders
{
   [SolutionFeaturePart]
   public class BaseTypesAndInheritorsNodePropertiesProvider : CompiledElementNodePropertiesProvider
   {
      public BaseTypesAndInheritorsNodePropertiesProvider([NotNull] IPsiFiles psiFiles) : base(psiFiles)
      {
      }

      public override bool IsApplicable(IExplorerNode explorerNode)
      {
         return explorerNode is IRecursionCauseNode && base.IsApplicable(explorerNode);
      }

      protected override IDeclaredElement GetDeclaredElement(IExplorerNode explorerNode)
      {
         if (explorerNode == null)
            return null;
         // The element comes from the parent, so the data describes the type under which this node
         // appears.
         return base.GetDeclaredElement(explorerNode.Parent);
      }
   }
}
