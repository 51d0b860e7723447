// Stand-in for the platform's C# identifier node.
using JetBrains.ReSharper.Psi.Tree;

namespace JetBrains.ReSharper.Psi.CSharp.Tree
{
  public interface ICSharpIdentifier : ITreeNode
  {
  }
}
