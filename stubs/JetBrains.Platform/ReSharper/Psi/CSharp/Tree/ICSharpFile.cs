// Stand-in for the platform's syntax tree of a C# file.
namespace JetBrains.ReSharper.Psi.CSharp.Tree
{
  public interface ICSharpFile
  {
  }
}
