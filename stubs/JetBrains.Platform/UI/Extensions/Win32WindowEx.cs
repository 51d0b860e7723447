// Stand-in for the platform's helper that gives a WPF window's native handle as a WinForms owner.
using System;
using System.Windows;
using System.Windows.Interop;
using JetBrains.Annotations;

namespace JetBrains.UI.Extensions
{
  public static class Win32WindowEx
  {
    [NotNull]
    public static System.Windows.Forms.IWin32Window GetWin32WindowForced([NotNull] this Window window) => new Owner(new WindowInteropHelper(window).EnsureHandle());

    private class Owner : System.Windows.Forms.IWin32Window
    {
      public Owner(IntPtr handle) { Handle = handle; }
      public IntPtr Handle { get; }
    }
  }
}
