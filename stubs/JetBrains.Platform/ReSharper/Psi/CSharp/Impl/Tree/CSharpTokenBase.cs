// Stand-in for the platform's base of a C# token (a leaf of the syntax tree) and its token type.
using JetBrains.DocumentModel;
using JetBrains.ReSharper.Psi.Parsing;
using JetBrains.ReSharper.Psi.Tree;

namespace JetBrains.ReSharper.Psi.CSharp.Impl.Tree
{
  public abstract class CSharpTokenBase : ITreeNode
  {
    public abstract TokenNodeType GetTokenType();

    public abstract ITreeNode Parent { get; }

    public abstract ITreeNode PrevSibling { get; }

    public abstract string GetText();

    public abstract DocumentRange GetDocumentRange();
  }
}
