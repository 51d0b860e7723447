// Stand-in for the platform's node of a code syntax tree.
using JetBrains.DocumentModel;

namespace JetBrains.ReSharper.Psi.Tree
{
  public interface ITreeNode
  {
    ITreeNode Parent { get; }

    ITreeNode PrevSibling { get; }

    string GetText();

    DocumentRange GetDocumentRange();
  }
}
