/*
 * Persists the main window's tool-window layout, window state and window position in the user's
 * non-roaming settings folder. The layout is a UTF-8 text file that is read and written through
 * OpenLayoutStream, which retries with growing pauses when the file cannot be opened. The last
 * layout read or saved is cached, so callers still get a value when the file is missing or
 * unreadable. Window state and position live in two small binary files, and each must be read in
 * the same order it is written.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows;
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.Application.BuildScript;
using JetBrains.Application.Environment.Components;
using JetBrains.DataFlow;
using JetBrains.UI.Settings;
using JetBrains.Util;
using JetBrains.Util.FilePersistence;
using JetBrains.Util.Logging;

namespace JetBrains.Standalone.TabWell.StdApplicationUI.Docking {
  [ShellComponent]
  public class LayoutSettingsManager : ILayoutSettingsManager {
    private const string MainWindowStateFileName = "winstate.prm";
    private const string MainWindowPositionFileName = "winpos.prm";
    private const string ToolWindowsLayoutFileName = "ToolWindowsLayout.xml";

    private const int DefaultWindowPositionX = 0;
    private const int DefaultWindowPositionY = 0;
    private const int DefaultWindowWidth = 1024;
    private const int DefaultWindowHeight = 768;

    private readonly FileSystemPath mySettingsFolder;
    private readonly SafeFileThrowAwayAccess myStateFile;
    private readonly SafeFileThrowAwayAccess myPositionFile;
    private readonly FileSystemPath myLayoutFilePath;

    /// <summary>
    /// Last layout read from disk or passed to SaveLayout. It is the first fallback before
    /// DefaultLayout when the file cannot be read.
    /// </summary>
    private string myCurrentLayout;

    public LayoutSettingsManager([NotNull] Lifetime lifetime, [NotNull] ProductSettingsLocation productSettingsLocation) {
      if (lifetime == null) throw new ArgumentNullException("lifetime");
      if (productSettingsLocation == null) throw new ArgumentNullException("productSettingsLocation");

      ApplyLayout = new SimpleSignal(lifetime, "ApplyLayoutSignal");
      mySettingsFolder = productSettingsLocation.GetUserSettingsNonRoamingDir(ApplicationHostDetails.NotTesting);
      myStateFile = new SafeFileThrowAwayAccess(mySettingsFolder.Combine(MainWindowStateFileName));
      myPositionFile = new SafeFileThrowAwayAccess(mySettingsFolder.Combine(MainWindowPositionFileName));
      myLayoutFilePath = mySettingsFolder.Combine(ToolWindowsLayoutFileName);
    }

    protected virtual string DefaultLayout {
      get { return ""; }
    }

    protected virtual WindowState DefaultWindowState {
      get { return WindowState.Normal; }
    }

    /// <summary>
    /// Each early check returns the cached layout, then DefaultLayout, without touching the disk. A
    /// successful read also refreshes the cache.
    /// </summary>
    public virtual string GetLayout() {
      if (!myLayoutFilePath.IsAbsolute)
        return myCurrentLayout ?? DefaultLayout;

      if (!mySettingsFolder.ExistsDirectory)
        return myCurrentLayout ?? DefaultLayout;

      if (!myLayoutFilePath.ExistsFile)
        return myCurrentLayout ?? DefaultLayout;

      string layout = null;
      OpenLayoutStream(FileMode.Open, FileAccess.Read, FileShare.Read, stream =>
      {
        using (var reader = new StreamReader(stream, Encoding.UTF8))
          layout = reader.ReadToEnd();
        myCurrentLayout = layout;
      });
      // layout is still null when every open attempt failed, for example because another process
      // held the file for the whole retry window. In that case the cache or the default is
      // returned.
      return layout ?? myCurrentLayout ?? DefaultLayout;
    }

    /// <summary>
    /// The cache is updated before the write, so a failed write still leaves GetLayout returning
    /// this layout for the rest of the session. A relative path is raised as an exception inside
    /// Logger.CatchSilent.
    /// </summary>
    public virtual void SaveLayout(string layout) {
      if (layout == null) throw new ArgumentNullException("layout");
      myCurrentLayout = layout;
      Logger.CatchSilent(() => {
        if (!myLayoutFilePath.IsAbsolute) {
          throw new InvalidOperationException(string.Format("The path {0} is not absolute", myLayoutFilePath.FullPath));
        }

        // FileMode.Create needs the folder to exist, so the folder is created on the first save.
        if (!mySettingsFolder.ExistsDirectory)
          mySettingsFolder.CreateDirectory();

        OpenLayoutStream(FileMode.Create, FileAccess.Write, FileShare.None, stream =>
        {
          using (var writer = new StreamWriter(stream, Encoding.UTF8))
            writer.Write(layout);
        });
      });
    }

    /// <summary>
    /// Retries failed opens until about 512 ms have passed since the first try, doubling the pause
    /// from 8 ms. Attempts start at roughly 0, 8, 24, 56, 120, 248 and 504 ms. After the next 512
    /// ms pause the limit is exceeded, so there are at most seven attempts over about one second.
    /// Every failure is logged silently. If all attempts fail, action never runs.
    /// </summary>
    private void OpenLayoutStream(FileMode mode, FileAccess access, FileShare share, Action<Stream> action) {
      var ticks = Environment.TickCount;
      var timeout = 8; // milliseconds
      while (Environment.TickCount - ticks <= 512) {
        try {
          using (var stream = myLayoutFilePath.OpenStream(mode, access, share))
            Logger.Catch(() => action(stream));
          return;
        } catch (Exception e) {
          Logger.LogExceptionSilently(e);
        }
        Thread.Sleep(timeout);
        timeout <<= 1; // Doubling the timeout after each unsuccessful attempt.
      }
      Logger.LogExceptionSilently(new InvalidOperationException(string.Format("Could not open file {0} for {1}.", myLayoutFilePath.FullPath, access)));
      return;
    }

    public WindowState GetMainWindowState() {
      var state = DefaultWindowState;
      // The state is stored as the enum's int value. DefaultWindowState is kept if Load does not
      // run the callback.
      myStateFile.Load(reader => state = (WindowState) reader.ReadInt32());
      return state;
    }

    public void SaveMainWindowState(WindowState state) {
      myStateFile.Save(writer => writer.Write((int) state));
    }

    public OwnedDialogPosition GetMainWindowPosition() {
      double x = DefaultWindowPositionX, y = DefaultWindowPositionY;
      double width = DefaultWindowWidth, height = DefaultWindowHeight;

      // Must read the four doubles in the order SaveMainWindowPosition writes them: x, y, width,
      // height.
      myPositionFile.Load(reader => {
        x = reader.ReadDouble();
        y = reader.ReadDouble();
        width = reader.ReadDouble();
        height = reader.ReadDouble();
      });

      return new OwnedDialogPosition(new PointRelativeToMainWindow{ Value = new Vector(x, y)}, new Size(width, height));
    }

    public void SaveMainWindowPosition(OwnedDialogPosition position) {
      myPositionFile.Save(writer => {
        writer.Write(position.CenterLocation.Value.X);
        writer.Write(position.CenterLocation.Value.Y);
        writer.Write(position.Size.Width);
        writer.Write(position.Size.Height);
      });
    }

    public ISimpleSignal ApplyLayout { get; private set; }
  }
}
