// Stand-in for the platform's base of a C# daemon process that is handed each node of the file it visits.
using JetBrains.Application.Settings;
using JetBrains.ReSharper.Feature.Services.Daemon;
using JetBrains.ReSharper.Psi.CSharp.Tree;
using JetBrains.ReSharper.Psi.Tree;

namespace JetBrains.ReSharper.Daemon.CSharp.Stages
{
  public abstract class CSharpIncrementalDaemonStageProcessBase : IDaemonStageProcess
  {
    protected CSharpIncrementalDaemonStageProcessBase(IDaemonProcess process, IContextBoundSettingsStore settingsStore, ICSharpFile file)
    {
    }

    public abstract void VisitNode(ITreeNode element, IHighlightingConsumer consumer);
  }
}
