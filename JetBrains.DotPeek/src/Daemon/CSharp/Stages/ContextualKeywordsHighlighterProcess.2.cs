/*
 * Daemon process that visits the nodes of a C# file and highlights each token that
 * ContextualKeywordUtil says should be shown as a keyword. Every highlighting uses the "DotPeek
 * keyword" attribute id and the token's document range.
 */
namespace JetBrains.DotPeek.Daemon.CSharp.Stages
{
  using JetBrains.Application.Settings;
  using JetBrains.DocumentModel;
  using JetBrains.ReSharper.Feature.Services.Daemon;
  using JetBrains.ReSharper.Psi.CSharp.Impl.Tree;
  using JetBrains.ReSharper.Psi.CSharp.Tree;
  using JetBrains.ReSharper.Psi.CSharp.Util;
  using JetBrains.ReSharper.Daemon.CSharp.Stages;
  using JetBrains.ReSharper.Psi.Tree;

  internal class ContextualKeywordsHighlighterProcess : CSharpIncrementalDaemonStageProcessBase
  {
    public ContextualKeywordsHighlighterProcess(IDaemonProcess process, IContextBoundSettingsStore settingsStore, ICSharpFile file)
      : base(process, settingsStore, file)
    {
    }

    public override void VisitNode(ITreeNode element, IHighlightingConsumer consumer)
    {
      // Only nodes derived from CSharpTokenBase are checked; any other node returns at once, with
      // no highlighting.
      var token = element as CSharpTokenBase;
      if (token == null) return;

      if (ContextualKeywordUtil.ShouldBeHighlightedAsKeyword(token, false))
        HighlightKeyword(token, consumer);
    }

    private static void HighlightKeyword(ITreeNode keyword, IHighlightingConsumer consumer)
    {
      // One highlighting per qualifying token, covering exactly the token's document range.
      consumer.AddHighlighting(new CSharpContextualKeywordHighlighting("DotPeek keyword", keyword.GetDocumentRange()));
    }
  }
}
