/*
 * Registers a shell component for the invert-if service that reports that no if statement can be
 * inverted or have its nesting reduced.
 */
using JetBrains.Application;
using JetBrains.ReSharper.Daemon.CSharp.Stages.Analysis.IfStatementPatternAnalyzer;
using JetBrains.ReSharper.Psi.CSharp.Tree;
using JetBrains.ReSharper.Psi.ControlFlow.CSharp;

namespace JetBrains.DotPeek.ReSharper
{
  [ShellComponent]
  public class DotPeekInvertIfComponentStub : IInvertIfComponent
  {
    public bool CanInvertIf(IIfStatement ifStatement, ICSharpControlFlowGraf graf)
    {
      // Ignores both the statement and the control flow graph.
      return false;
    }

    public bool CanReduceNesting(IIfStatement ifStatement, ICSharpControlFlowGraf graf)
    {
      return false;
    }
  }
}
