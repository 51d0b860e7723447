// Stand-in for the platform's main window of an application that shows none: the main window that hides it takes its place,
// and where that one can't be made for want of WPF (under Mono) this one is the main window.
using System;
using JetBrains.Application;

namespace JetBrains.UI.Application
{
  [ShellComponent]
  public class NullMainWindow : IMainWindow
  {
    public IntPtr Handle => IntPtr.Zero;
  }
}
