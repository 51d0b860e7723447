// Stand-in for the platform's control flow graph of a C# function.
namespace JetBrains.ReSharper.Psi.CSharp.ControlFlow
{
  public interface ICSharpControlFlowGraph
  {
  }
}
