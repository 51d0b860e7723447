/*
 * Registers value keyword highlighting as a C# daemon stage, placed by its attribute relative to
 * IdentifierHighlightingStage and CollectUsagesStage. CreateProcess builds a new
 * ValueKeywordHighlighterProcess for each C# file, using that file's settings store.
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
  [DaemonStage(StagesBefore = new[] { typeof(IdentifierHighlightingStage) }, StagesAfter = new[] { typeof(CollectUsagesStage) })]
  public class ValueKeywordHighlightingStage : CSharpDaemonStageBase
  {
    protected override IDaemonStageProcess CreateProcess(IDaemonProcess process, IContextBoundSettingsStore settings, DaemonProcessKind processKind, ICSharpFile file)
    {
      return new ValueKeywordHighlighterProcess(process, settings, file);
    }
  }
}
