// Stand-in for the platform's helper that finds the installed .NET frameworks; the stand-in's frameworks are those of the running runtime.
namespace JetBrains.Application
{
  [ShellComponent]
  public class FrameworkDetectionHelper : IFrameworkDetectionHelper
  {
  }
}
