// Stand-in for the platform's base of a daemon stage that makes a process for each C# file.
using JetBrains.Application.Settings;
using JetBrains.ReSharper.Feature.Services.Daemon;
using JetBrains.ReSharper.Psi.CSharp.Tree;

namespace JetBrains.ReSharper.Feature.Services.CSharp.Daemon
{
  public abstract class CSharpDaemonStageBase
  {
    protected abstract IDaemonStageProcess CreateProcess(IDaemonProcess process, IContextBoundSettingsStore settings, DaemonProcessKind processKind, ICSharpFile file);
  }
}
