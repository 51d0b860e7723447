// Stand-in for the platform's main window of an application.
using System;

namespace JetBrains.UI.Application
{
  public interface IMainWindow
  {
    /// <summary>The window's Win32 handle.</summary>
    IntPtr Handle { get; }
  }
}
