// Stand-in for the platform's threading services: the shell locks are its only implementation here.
namespace JetBrains.Application.Threading
{
  public interface IThreading
  {
  }
}
