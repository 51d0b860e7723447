/*
 * Shell component implementing IInvertIfComponent that returns false from both CanInvertIf and
 * CanReduceNesting for every if statement, so any caller is told that neither transformation
 * applies.
 */
using JetBrains.Application;
using JetBrains.ReSharper.Daemon.CSharp.Stages.Analysis.IfStatementPatternAnalyzer;
using JetBrains.ReSharper.Psi.CSharp.ControlFlow;
using JetBrains.ReSharper.Psi.CSharp.Tree;

namespace JetBrains.DotPeek.Daemon.CSharp.Stages
{
  [ShellComponent]
  public class DotPeekInvertIfComponentStub : IInvertIfComponent
  {
    public bool CanInvertIf(IIfStatement ifStatement, ICSharpControlFlowGraph graf)
    {
      return false;
    }

    public bool CanReduceNesting(IIfStatement ifStatement, ICSharpControlFlowGraph graf)
    {
      return false;
    }
  }
}
