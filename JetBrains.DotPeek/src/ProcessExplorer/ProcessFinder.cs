using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.DotPeek.ProcessExplorer.Utils;
using JetBrains.Interop.WinApi;

namespace JetBrains.DotPeek.ProcessExplorer
{
  /// <summary>
  /// Lets the user point at a window with the mouse and tells which process owns it.
  /// </summary>
  [ShellComponent]
  public class ProcessFinder
  {
    /// <summary>
    /// Captures the mouse until the next press of a button (Escape gives up). While the cursor moves, the process of the
    /// window under it goes to <paramref name="onTrack"/>; what that returns is disposed when the cursor
    /// reaches another process or the pick ends. The press hands the process to <paramref name="onFound"/>.
    /// </summary>
    public void FindProcess([NotNull] Func<ProcessInfo, IDisposable> onTrack, [NotNull] Action<ProcessInfo> onFound)
    {
      var processes = ProcessExplorerUtil.GetProcessList();
      IDisposable tracked = null;
      var trackedId = -1;
      Func<ProcessInfo> processUnderCursor = () =>
      {
        uint processId;
        unsafe
        {
          User32Dll.GetWindowThreadProcessId(User32Dll.WindowFromPoint(Cursor.Position), out processId);
        }
        return processes.FirstOrDefault(process => process.ProcessId == processId);
      };

      // An invisible window out of sight holds the capture.
      var picker = new Form
      {
        FormBorderStyle = FormBorderStyle.None, ShowInTaskbar = false, StartPosition = FormStartPosition.Manual,
        Location = new Point(-32000, -32000), Size = new Size(1, 1), KeyPreview = true
      };
      var done = false;
      Action<ProcessInfo> finish = process =>
      {
        if (done)
          return;
        done = true;
        picker.Capture = false;
        picker.Close();
        if (tracked != null)
          tracked.Dispose();
        if (process != null)
          onFound(process);
      };
      picker.Shown += (sender, args) =>
      {
        picker.Capture = true;
        picker.Cursor = Cursors.Cross;
      };
      picker.MouseMove += (sender, args) =>
      {
        var process = processUnderCursor();
        if (process == null || process.ProcessId == trackedId)
          return;
        if (tracked != null)
          tracked.Dispose();
        trackedId = process.ProcessId;
        tracked = onTrack(process);
      };
      picker.MouseDown += (sender, args) => finish(processUnderCursor());
      picker.KeyDown += (sender, args) =>
      {
        if (args.KeyCode == Keys.Escape)
          finish(null);
      };
      picker.MouseCaptureChanged += (sender, args) =>
      {
        if (!picker.Capture)
          finish(null);
      };
      picker.Show();
    }
  }
}
