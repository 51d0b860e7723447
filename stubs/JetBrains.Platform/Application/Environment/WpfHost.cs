// Stand-in's part of the platform's host that concerns WPF: whether WPF loads in this process (it does on Windows;
// Mono has none), and the WPF application that the host makes there before the main window.
using System;
using System.Runtime.CompilerServices;
using System.Windows;

namespace JetBrains.Application.Environment
{
  public static class WpfHost
  {
    private static readonly Lazy<bool> ourLoads = new Lazy<bool>(() =>
      Type.GetType("System.Windows.Application, PresentationFramework, Version=4.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35", false) != null);

    /// <summary>Whether WPF loads here; what touches WPF is run only when it does.</summary>
    public static bool Loads => ourLoads.Value;

    /// <summary>
    /// Makes the WPF application of this thread, which the themes and windows read as <c>Application.Current</c>; the host's
    /// shutdown requests, not the last window closed, end it.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void CreateApplication()
    {
      if (System.Windows.Application.Current == null)
        new System.Windows.Application { ShutdownMode = ShutdownMode.OnExplicitShutdown };
    }
  }
}
