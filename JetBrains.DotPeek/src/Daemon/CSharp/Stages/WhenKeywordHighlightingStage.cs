/*
 * Registers when keyword highlighting as a C# daemon stage, with the same ordering as the value
 * keyword stage: relative to IdentifierHighlightingStage and CollectUsagesStage. Each C# file gets
 * its own new WhenKeywordHighlighterProcess with the file's settings store.
 */
using JetBrains.Annotations;
using JetBrains.Application.Settings;
using JetBrains.ReSharper.Daemon.CSharp.Stages;
using JetBrains.ReSharper.Daemon.UsageChecking;
using JetBrains.ReSharper.Feature.Services.CSharp.Daemon;
using JetBrains.ReSharper.Feature.Services.Daemon;
using JetBrains.ReSharper.Psi.CSharp.Tree;

namespace JetBrains.DotPeek.Daemon.CSharp.Stages
{
  [DaemonStage(StagesBefore = new[] { typeof(IdentifierHighlightingStage) }, StagesAfter = new [] { typeof(CollectUsagesStage) })]
  public class WhenKeywordHighlightingStage : CSharpDaemonStageBase
  {
    protected override IDaemonStageProcess CreateProcess(IDaemonProcess process, IContextBoundSettingsStore settings, DaemonProcessKind processKind, ICSharpFile file)
    {
      return new WhenKeywordHighlighterProcess(process, settings, file);
    }

  }
}
