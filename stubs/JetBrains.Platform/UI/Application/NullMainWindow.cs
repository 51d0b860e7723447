// Stand-in for the platform's main window of an application that shows none.
using System;

namespace JetBrains.UI.Application
{
  public class NullMainWindow : IMainWindow
  {
    public IntPtr Handle => IntPtr.Zero;
  }
}
