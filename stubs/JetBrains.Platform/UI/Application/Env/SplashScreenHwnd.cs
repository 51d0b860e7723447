// Stand-in for the platform's handle of the splash screen window that the launcher shows.
using System;

namespace JetBrains.UI.Application.Env
{
  public class SplashScreenHwnd
  {
    public SplashScreenHwnd(IntPtr hwnd) { Hwnd = hwnd; }

    public IntPtr Hwnd { get; }
  }
}
