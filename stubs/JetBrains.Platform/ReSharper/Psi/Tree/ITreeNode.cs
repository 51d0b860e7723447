// Stand-in for the platform's node of a code syntax tree.
namespace JetBrains.ReSharper.Psi.Tree
{
  public interface ITreeNode
  {
  }
}
