// Stand-in for the platform's composition of containers on other threads; the stand-in composes on the main thread.
namespace JetBrains.Application.Components
{
  public interface IAsyncComposeManager
  {
  }
}
