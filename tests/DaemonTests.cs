using System.Collections.Generic;
using JetBrains.DocumentModel;
using JetBrains.DotPeek.Daemon.CSharp.Stages;
using JetBrains.ReSharper.Feature.Services.Daemon;
using JetBrains.ReSharper.Psi;
using JetBrains.ReSharper.Psi.CSharp.Impl.Tree;
using JetBrains.ReSharper.Psi.CSharp.Tree;
using JetBrains.ReSharper.Psi.Parsing;
using JetBrains.ReSharper.Psi.Tree;
using Xunit;

namespace JetBrains.DotPeek.Tests
{
  /// <summary>The keyword colouring of decompiled C#: which words the daemon processes colour.</summary>
  public class DaemonTests
  {
    [Fact]
    public void ValueIsColouredOnlyAsTheImplicitParameterOfSettersAddersAndRemovers()
    {
      var setter = new Accessor { Kind = AccessorKind.SETTER };
      var statement = new Node { Parent = setter };
      Assert.Equal(1, Highlightings(new Identifier { Text = "value", Parent = statement }));
      Assert.Equal(0, Highlightings(new Identifier { Text = "value", Parent = statement, PrevSibling = new Dot() }));
      Assert.Equal(0, Highlightings(new Identifier { Text = "value", Parent = new Node() }));
      Assert.Equal(0, Highlightings(new Identifier { Text = "values", Parent = statement }));
    }

    private static int Highlightings(ITreeNode node)
    {
      var consumer = new Consumer();
      new ValueKeywordHighlighterProcess(null, null, null).VisitNode(node, consumer);
      return consumer.Found.Count;
    }

    private sealed class Consumer : IHighlightingConsumer
    {
      public readonly List<IHighlighting> Found = new List<IHighlighting>();
      public void AddHighlighting(IHighlighting highlighting) => Found.Add(highlighting);
    }

    private class Node : ITreeNode
    {
      public string Text;
      public ITreeNode Parent { get; set; }
      public ITreeNode PrevSibling { get; set; }
      public string GetText() => Text;
      public DocumentRange GetDocumentRange() => default(DocumentRange);
    }

    private sealed class Identifier : Node, ICSharpIdentifier { }

    private sealed class Accessor : Node, IAccessorDeclaration
    {
      public AccessorKind Kind { get; set; }
    }

    private sealed class Dot : CSharpTokenBase
    {
      private sealed class DotType : TokenNodeType
      {
        public override bool IsKeyword => false;
        public override string TokenRepresentation => ".";
      }

      public override TokenNodeType GetTokenType() => new DotType();
      public override ITreeNode Parent => null;
      public override ITreeNode PrevSibling => null;
      public override string GetText() => ".";
      public override DocumentRange GetDocumentRange() => default(DocumentRange);
    }
  }
}
