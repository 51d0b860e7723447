// Stand-in for the platform's description of the running application.
namespace JetBrains.Application.Env.Components
{
  public interface IApplicationDescriptor
  {
  }
}
