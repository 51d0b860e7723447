// Stand-in for the platform's manager of Win32 window hooks.
namespace JetBrains.Application.Interop.NativeHook
{
  public interface IWindowsHookManager
  {
  }
}
