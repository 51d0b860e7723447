/*
 * Daemon process that marks each keyword token whose text is exactly when with the DotPeek keyword
 * identifier highlighting. WhenKeywordHighlightingStage creates one for each C# file.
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
  internal class WhenKeywordHighlighterProcess : CSharpIncrementalDaemonStageProcessBase
  {
    static private string WhenKeyword = "when";

    public WhenKeywordHighlighterProcess(IDaemonProcess process, [NotNull] IContextBoundSettingsStore settingsStore, ICSharpFile file)
      : base(process, settingsStore, file)
    {
    }

    public override void VisitNode(JetBrains.ReSharper.Psi.Tree.ITreeNode element, IHighlightingConsumer consumer)
    {
      var token = element as CSharpTokenBase;
      // Composite nodes have no token type and are skipped.
      if (token == null)
         return;
      var tokenNodeType = token.GetTokenType();
      // Both conditions are needed: IsKeyword excludes an identifier token spelled when, and the
      // ordinal comparison requires an exact, case-sensitive match.
      if (tokenNodeType.IsKeyword && string.Equals(tokenNodeType.TokenRepresentation, WhenKeyword, StringComparison.Ordinal))
      {
        consumer.AddHighlighting(new CSharpIdentifierHighlighting("DotPeek keyword", token.GetDocumentRange()));
      }
    }
  }
}
