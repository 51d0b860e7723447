// Stand-in for the platform's shell threading: its work queue, the one the shell locks run.
namespace JetBrains.Application.Threading
{
  public interface IThreading : IShellLocks
  {
  }
}
