// Stand-in for the platform's window message seen by a hook.
namespace JetBrains.Application.Interop.NativeHook
{
  public class WindowMessageArgs
  {
  }
}
