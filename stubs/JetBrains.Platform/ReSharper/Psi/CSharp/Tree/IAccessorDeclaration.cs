// Stand-in for the platform's C# accessor declaration node (get, set, add, remove).
using JetBrains.ReSharper.Psi.Tree;

namespace JetBrains.ReSharper.Psi.CSharp.Tree
{
  public interface IAccessorDeclaration : ITreeNode
  {
    AccessorKind Kind { get; }
  }
}
