// Stand-in for the platform's C# stage that resolves references; other stages are ordered against it.
namespace JetBrains.ReSharper.Daemon.CSharp.Stages
{
  public class SmartResolverStage
  {
  }
}
