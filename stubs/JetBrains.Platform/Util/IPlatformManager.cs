// Stand-in for the platform's manager of the installed .NET platforms, as an interface.
namespace JetBrains.Util
{
  public interface IPlatformManager
  {
  }
}
