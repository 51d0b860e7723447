/*
 * Walks a C# file and reports a highlight for each token that the platform's contextual keyword
 * rule says should look like a keyword. The incremental base class calls VisitNode for each tree
 * node. Nodes that are not tokens are skipped, and matching tokens go to HighlightKeyword, which
 * records the token's document range under a fixed attribute ID.
 */
using JetBrains.Application.Settings;
using JetBrains.ReSharper.Daemon.CSharp.Stages;
using JetBrains.ReSharper.Feature.Services.Daemon;
using JetBrains.ReSharper.Psi.CSharp.Impl.Tree;
using JetBrains.ReSharper.Psi.CSharp.Tree;
using JetBrains.ReSharper.Psi.CSharp.Util;
using JetBrains.ReSharper.Psi.Tree;

namespace JetBrains.DotPeek.Daemon.CSharp.Stages
{
  internal class ContextualKeywordsHighlighterProcess : CSharpIncrementalDaemonStageProcessBase
  {
    public ContextualKeywordsHighlighterProcess(
      IDaemonProcess process,
      IContextBoundSettingsStore settingsStore,
      ICSharpFile file)
      : base(process, settingsStore, file)
    {
    }

    public override void VisitNode(ITreeNode element, IHighlightingConsumer consumer)
    {
      // Only a token can be a contextual keyword, so composite nodes stop here.
      if (!(element is CSharpTokenBase keyword))
        return;
      if (ContextualKeywordUtil.ShouldBeHighlightedAsKeyword(keyword))
        HighlightKeyword(keyword, consumer);
    }

    private static void HighlightKeyword(ITreeNode keyword, IHighlightingConsumer consumer) => consumer.AddHighlighting((IHighlighting) new CSharpContextualKeywordHighlighting("DotPeek keyword", keyword.GetDocumentRange()));
  }
}
