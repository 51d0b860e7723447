// Stand-in for the platform's helper that finds the installed .NET frameworks.
namespace JetBrains.Application
{
  public interface IFrameworkDetectionHelper
  {
  }
}
