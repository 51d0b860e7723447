/*
 * Draws a translucent coloured overlay on top of the main window by owning a separate layered
 * popup window. The constructor ties cleanup to the lifetime and subscribes Update to changes of a
 * WindowAnchoringRect, so the overlay is repainted whenever that rectangle changes; setting
 * DecalColor repaints as well. Update creates the native window on first use through
 * CheckCreateWindow, then fills the main window's current bounds with the colour.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using JetBrains.Annotations;
using JetBrains.Application.Interop.NativeHook;
using JetBrains.DataFlow;
using JetBrains.UI;
using JetBrains.UI.Application;
using JetBrains.UI.Interop;
using JetBrains.Util.Logging;

namespace JetBrains.Platform.Test.Integration.FrameworkCommon.Server.Components
{
  public class MainWindowDecal : NativeWindow
  {
    private readonly Lifetime myLifetime;
    private readonly IMainWindow myMainWindow;
    /// <summary>
    /// Default overlay colour, alpha 48 of 255, used until DecalColor is set.
    /// </summary>
    private Color myDecalColor = Color.FromArgb(48, 255, 160, 0);

    public MainWindowDecal([NotNull] Lifetime lifetime, [NotNull] IMainWindow mainWindow, [NotNull] IWindowsHookManager hookman)
    {
      if (lifetime == null) throw new ArgumentNullException("lifetime");
      if (mainWindow == null) throw new ArgumentNullException("mainWindow");
      if (hookman == null) throw new ArgumentNullException("hookman");

      myLifetime = lifetime;
      myMainWindow = mainWindow;

      // Destroys the native window when the lifetime ends; the Handle check covers the case where
      // Update never created it.
      lifetime.AddAction(
        () =>
        {
          if (Handle != IntPtr.Zero)
            DestroyHandle();
        });

      // Failures while setting up the anchoring rectangle are caught here so construction still
      // succeeds, but the decal then gets no automatic repaints.
      Logger.CatchSilent(
        () =>
        {
          var rect = new WindowAnchoringRect(lifetime, mainWindow, hookman);
          rect.Rectangle.Change.Advise(lifetime, Update);
        });
    }

    public Color DecalColor
    {
      get { return myDecalColor; }
      set
      {
        myDecalColor = value;
        Update();
      }
    }

    public void Update()
    {
      // this may happens only if framework is terminated during UI thread loop - see Logger.CatchSilent above
      if (myLifetime.IsTerminated)
        return;

      CheckCreateWindow();

      var area = myMainWindow.GetBounds();

      using (var brush = new SolidBrush(DecalColor))
        Helpers.ShowLayered(Handle, area, g => g.FillRectangle(brush, new Rectangle(new Point(0, 0), area.Size)));
    }

    private void CheckCreateWindow()
    {
      if (Handle != IntPtr.Zero)
        return;

      var cp = new CreateParams();
      cp.Style = unchecked((int) Win32Enum.Style.WS_POPUP);
      cp.Caption = "Decal Window";
      // WS_EX_LAYERED together with WS_EX_TRANSPARENT lets mouse input pass through the overlay to
      // the windows below, and WS_EX_TOOLWINDOW keeps it off the taskbar.
      cp.ExStyle = (int) Win32Enum.ExStyle.WS_EX_LAYERED | (int) Win32Enum.ExStyle.WS_EX_TRANSPARENT | (int) Win32Enum.ExStyle.WS_EX_TOOLWINDOW;

      cp.Parent = myMainWindow.Handle;

      CreateHandle(cp);

      unsafe
      {
        // Puts the overlay at the top of the Z order and shows it without moving, resizing or
        // activating it, so focus stays in the main window.
        Interop.WinApi.User32Dll.SetWindowPos(Handle.ToPointer(), Interop.WinApi.HwndSpecial.HWND_TOP, 0, 0, 0, 0,
          (uint) (Interop.WinApi.WindowConfig.SWP_NOSIZE | Interop.WinApi.WindowConfig.SWP_NOMOVE | Interop.WinApi.WindowConfig.SWP_NOREDRAW | Interop.WinApi.WindowConfig.SWP_NOACTIVATE | Interop.WinApi.WindowConfig.SWP_FRAMECHANGED | Interop.WinApi.WindowConfig.SWP_SHOWWINDOW | Interop.WinApi.WindowConfig.SWP_NOOWNERZORDER));
      }
    }
  }
}
