/*
 * Registers the contextual-keyword highlighting stage for C# files, ordered by its attribute
 * relative to SmartResolverStage and IdentifierHighlightingStage. Each daemon run gets a new
 * ContextualKeywordsHighlighterProcess for the file.
 */
namespace JetBrains.DotPeek.Daemon.CSharp.Stages
{
  using JetBrains.Application.Parts;
  using JetBrains.Application.Settings;
  using JetBrains.ReSharper.Feature.Services.CSharp.Daemon;
  using JetBrains.ReSharper.Feature.Services.Daemon;
  using JetBrains.ReSharper.Psi.CSharp.Tree;
  using JetBrains.ReSharper.Daemon.CSharp.Stages;

  [DaemonStage(Instantiation.DemandAnyThreadSafe,
    StagesBefore = new[] { typeof(SmartResolverStage) },
    StagesAfter = new[] { typeof(IdentifierHighlightingStage) })]
  public class ContextualKeywordsHighlightingStage : CSharpNonUserFileDaemonStageBase
  {
    protected override IDaemonStageProcess CreateProcess(IDaemonProcess process, IContextBoundSettingsStore settings,
      DaemonProcessKind processKind, ICSharpFile file)
    {
      // processKind is ignored, so every kind of run gets the same process.
      return new ContextualKeywordsHighlighterProcess(process, settings, file);
    }
  }
}
