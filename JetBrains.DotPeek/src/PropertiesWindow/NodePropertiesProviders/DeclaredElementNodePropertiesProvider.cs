/*
 * Base for providers that show a declared element. GetProperties resolves the element through the
 * virtual GetDeclaredElement and returns null when there is none; otherwise the subclass's
 * CreateGridData builds the grid object. The default resolution accepts only DeclaredElementNode
 * instances and requires all documents to be committed; the manager checks this before each poll.
 */
using JetBrains.Annotations;
using JetBrains.DotPeek.ExplorerNodesModel.Nodes;
using JetBrains.ReSharper.Psi;
using JetBrains.ReSharper.Psi.Files;
using IThreading = JetBrains.Threading.IThreading;

namespace JetBrains.DotPeek.PropertiesWindow.NodePropertiesProviders
{
   public abstract class DeclaredElementNodePropertiesProvider : AssemblySubtreeNodePropertiesProvider
   {
      private readonly IPsiFiles myPsiFiles;

      protected DeclaredElementNodePropertiesProvider([NotNull] IPsiFiles psiFiles)
      {
         if (psiFiles == null)
            throw new System.ArgumentNullException("psiFiles");
         myPsiFiles = psiFiles;
      }

      public override object GetProperties(IExplorerNode explorerNode)
      {
         IDeclaredElement element = GetDeclaredElement(explorerNode);
         if (element == null)
            return null;
         return CreateGridData(element, explorerNode);
      }

      [CanBeNull]
      protected virtual IDeclaredElement GetDeclaredElement([CanBeNull] IExplorerNode explorerNode)
      {
         var declaredElementNode = explorerNode as DeclaredElementNode;
         // Any other kind of node yields no element, so GetProperties returns null.
         if (declaredElementNode == null)
            return null;

         myPsiFiles.AssertAllDocumentAreCommitted();

         // Resolves the node's envoy to a live declared element.
         return declaredElementNode.Envoy.GetValidDeclaredElement();
      }

      [CanBeNull]
      protected abstract object CreateGridData([NotNull] IDeclaredElement declaredElement,
                                               [NotNull] IExplorerNode explorerNode);
   }
}
