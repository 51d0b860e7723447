// Stand-in for the platform's points at which work waits for the shell to reach a state; the stand-in has none to wait for.
namespace JetBrains.Application.SynchronizationPoint
{
  [ShellComponent]
  public class SynchronizationPoints
  {
  }
}
