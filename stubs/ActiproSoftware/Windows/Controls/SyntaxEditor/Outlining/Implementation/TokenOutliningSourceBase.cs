// Stand-in for Actipro's token outlining source: it runs the language's lexer over the snapshot and
// asks the subclass, token by token, whether a node starts or ends there. An end closes the innermost
// open node of the same definition; nodes left open run to the end of the text.
using System.Collections.Generic;
using System.Linq;
using ActiproSoftware.Text;
using ActiproSoftware.Text.Lexing;

namespace ActiproSoftware.Windows.Controls.SyntaxEditor.Outlining.Implementation
{
  public abstract class TokenOutliningSourceBase : IOutliningSource
  {
    private class Node : IOutliningNode
    {
      public IOutliningNodeDefinition Definition { get; set; }
      public int StartOffset { get; set; }
      public int EndOffset { get; set; }
    }

    private readonly ITextSnapshot mySnapshot;
    private List<IOutliningNode> myNodes;

    protected TokenOutliningSourceBase(ITextSnapshot snapshot) { mySnapshot = snapshot; }

    public IReadOnlyList<IOutliningNode> Nodes => myNodes ?? (myNodes = BuildNodes());

    protected abstract OutliningNodeAction GetNodeActionForToken(IToken token, out IOutliningNodeDefinition definition);

    private List<IOutliningNode> BuildNodes()
    {
      var nodes = new List<Node>();
      var open = new List<Node>();
      var lexer = (mySnapshot.Document as ICodeDocument)?.Language?.GetService<ILexer>();
      foreach (var token in lexer?.Lex(mySnapshot) ?? Enumerable.Empty<IToken>())
      {
        switch (GetNodeActionForToken(token, out var definition))
        {
          case OutliningNodeAction.Start:
            var node = new Node { Definition = definition, StartOffset = token.StartOffset, EndOffset = mySnapshot.Length };
            nodes.Add(node);
            open.Add(node);
            break;
          case OutliningNodeAction.End:
            var index = open.FindLastIndex(n => n.Definition == definition);
            if (index < 0) break;
            open[index].EndOffset = token.EndOffset;
            open.RemoveRange(index, open.Count - index);
            break;
        }
      }
      return nodes.Cast<IOutliningNode>().ToList();
    }
  }
}
