// Stand-in for the platform's component that says whether an if statement can be inverted or its nesting reduced.
using JetBrains.ReSharper.Psi.CSharp.ControlFlow;
using JetBrains.ReSharper.Psi.CSharp.Tree;

namespace JetBrains.ReSharper.Daemon.CSharp.Stages.Analysis.IfStatementPatternAnalyzer
{
  public interface IInvertIfComponent
  {
    bool CanInvertIf(IIfStatement ifStatement, ICSharpControlFlowGraph graf);

    bool CanReduceNesting(IIfStatement ifStatement, ICSharpControlFlowGraph graf);
  }
}
