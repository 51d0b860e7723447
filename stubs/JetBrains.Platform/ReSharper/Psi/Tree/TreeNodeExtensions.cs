// Stand-in for the platform's extensions of syntax tree nodes: where a node is navigated to, and its module.
using JetBrains.Annotations;
using JetBrains.DocumentModel;

namespace JetBrains.ReSharper.Psi.Tree
{
  public static class TreeNodeExtensions
  {
    /// <summary>The range of the node itself.</summary>
    public static DocumentRange GetNavigationRange([NotNull] this ITreeNode node) => node.GetDocumentRange();

    /// <summary>The stand-in's trees are those of decompiled files, which belong to no module.</summary>
    [CanBeNull] public static IPsiModule GetPsiModule([NotNull] this ITreeNode node) => null;
  }
}
