// Stand-in for the platform's base of a C# daemon stage that also runs on files that aren't the user's (decompiled ones).
namespace JetBrains.ReSharper.Feature.Services.CSharp.Daemon
{
  public abstract class CSharpNonUserFileDaemonStageBase : CSharpDaemonStageBase
  {
  }
}
