// Stand-in for the platform's description of the running application; the program is known by its host (IApplicationHost).
namespace JetBrains.Application.Env.Components
{
  [ShellComponent]
  public class ApplicationDescriptor : IApplicationDescriptor
  {
  }
}
