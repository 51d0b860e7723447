/*
 * Shell-wide invert-if component that reports that no if statement can be inverted or have its
 * nesting reduced. The control flow graph argument is ignored.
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
    public bool CanInvertIf(IIfStatement ifStatement, ICSharpControlFlowGraph graf) => false;

    public bool CanReduceNesting(IIfStatement ifStatement, ICSharpControlFlowGraph graf) => false;
  }
}
