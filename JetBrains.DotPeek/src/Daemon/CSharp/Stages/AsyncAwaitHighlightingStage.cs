/*
 * Registers async and await keyword highlighting as a C# daemon stage, placed by its attribute
 * relative to SmartResolverStage and IdentifierHighlightingStage. CreateProcess returns a new
 * AsyncAwaitHighlighterProcess for each file it is given, bound to that file and its settings
 * store.
 */
using JetBrains.Annotations;
using JetBrains.Application.Settings;
using JetBrains.ReSharper.Daemon.CSharp.Stages;
using JetBrains.ReSharper.Feature.Services.CSharp.Daemon;
using JetBrains.ReSharper.Feature.Services.Daemon;
using JetBrains.ReSharper.Psi.CSharp.Tree;

namespace JetBrains.DotPeek.Daemon.CSharp.Stages
{
  [DaemonStage(StagesBefore = new[] { typeof(SmartResolverStage) }, StagesAfter = new[] { typeof(IdentifierHighlightingStage) })]
  public class AsyncAwaitHighlightingStage : CSharpDaemonStageBase
  {
    protected override IDaemonStageProcess CreateProcess(IDaemonProcess process, IContextBoundSettingsStore settings, DaemonProcessKind processKind, ICSharpFile file)
    {
      return new AsyncAwaitHighlighterProcess(process, settings, file);
    }
  }
}
