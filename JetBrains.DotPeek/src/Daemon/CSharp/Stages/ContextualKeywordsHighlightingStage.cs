/*
 * Daemon stage that creates the contextual keyword process for each C# file it is given, with the
 * base class covering non-user files. The attribute places it between the smart resolver stage and
 * the identifier highlighting stage.
 */
using JetBrains.Application.Settings;
using JetBrains.ReSharper.Daemon.CSharp.Stages;
using JetBrains.ReSharper.Feature.Services.CSharp.Daemon;
using JetBrains.ReSharper.Feature.Services.Daemon;
using JetBrains.ReSharper.Psi.CSharp.Tree;
using System;

namespace JetBrains.DotPeek.Daemon.CSharp.Stages
{
  [DaemonStage(StagesBefore = new Type[] {typeof (SmartResolverStage)}, StagesAfter = new Type[] {typeof (IdentifierHighlightingStage)})]
  public class ContextualKeywordsHighlightingStage : CSharpNonUserFileDaemonStageBase
  {
    protected override IDaemonStageProcess CreateProcess(
      IDaemonProcess process,
      IContextBoundSettingsStore settings,
      DaemonProcessKind processKind,
      ICSharpFile file)
    {
      return (IDaemonStageProcess) new ContextualKeywordsHighlighterProcess(process, settings, file);
    }
  }
}
