// Stand-in for the platform's manager of Win32 window hooks: the stand-in sets no hooks.
namespace JetBrains.Application.Interop.NativeHook
{
  [ShellComponent]
  public class WindowsHookManager : IWindowsHookManager
  {
  }
}
