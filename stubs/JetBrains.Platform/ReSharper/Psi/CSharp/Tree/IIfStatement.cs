// Stand-in for the platform's C# if statement node.
using JetBrains.ReSharper.Psi.Tree;

namespace JetBrains.ReSharper.Psi.CSharp.Tree
{
  public interface IIfStatement : ITreeNode
  {
  }
}
