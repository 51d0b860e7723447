/*
 * Daemon process that gives async and await keyword tokens in a C# file the identifier
 * highlighting named DotPeek keyword. AsyncAwaitHighlightingStage creates one per file, and
 * VisitNode receives the file's tree nodes one at a time, keeping only tokens.
 */
using System;
using JetBrains.Annotations;
using JetBrains.Application.Settings;
using JetBrains.ReSharper.Daemon.CSharp.Stages;
using JetBrains.ReSharper.Feature.Services.Daemon;
using JetBrains.ReSharper.Psi.CSharp.Impl.Tree;
using JetBrains.ReSharper.Psi.CSharp.Tree;
using JetBrains.ReSharper.Psi.Tree;

namespace JetBrains.DotPeek.Daemon.CSharp.Stages
{
  internal class AsyncAwaitHighlighterProcess : CSharpIncrementalDaemonStageProcessBase
  {
    static private string AsyncKeyword = "async";
    static private string AwaitKeyword = "await";

    public AsyncAwaitHighlighterProcess(IDaemonProcess process, [NotNull] IContextBoundSettingsStore settingsStore, ICSharpFile file)
      : base(process, settingsStore, file)
    {
    }

    public override void VisitNode(JetBrains.ReSharper.Psi.Tree.ITreeNode element, IHighlightingConsumer consumer)
    {
      var token = element as CSharpTokenBase;
      // Only tokens carry a token type, so composite nodes are skipped here.
      if (token == null)
         return;
      var tokenNodeType = token.GetTokenType();
      if (tokenNodeType.IsKeyword)
      {
        // Both keywords share one check, and the IsKeyword test above means an identifier token
        // with the same text does not match.
        if (string.Equals(tokenNodeType.TokenRepresentation, AwaitKeyword, StringComparison.Ordinal)
          || string.Equals(tokenNodeType.TokenRepresentation, AsyncKeyword, StringComparison.Ordinal))
        {
          consumer.AddHighlighting(new CSharpIdentifierHighlighting("DotPeek keyword", token.GetDocumentRange()));
        }
      }
    }
  }
}
