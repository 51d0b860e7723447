using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;

namespace JetBrains.DotPeek.Tests
{
  /// <summary>The program started as its users start it (mono and the built exe), with a home folder of its own.</summary>
  public sealed class ProgramRun : IDisposable
  {
    private readonly Process myProcess;
    private readonly List<string> myLines = new List<string>();

    /// <summary>Starts the program in the given home folder, which is also its working folder.</summary>
    public ProgramRun(string home, params string[] arguments)
    {
      Home = home;
      var info = new ProcessStartInfo("mono", "\"" + ExePath + "\" " + string.Join(" ", arguments.Select(a => "\"" + a + "\"")))
      {
        UseShellExecute = false, RedirectStandardError = true, RedirectStandardOutput = true, WorkingDirectory = Home
      };
      info.EnvironmentVariables["HOME"] = Home;
      info.EnvironmentVariables["XDG_DATA_HOME"] = Path.Combine(Home, ".local", "share");
      info.EnvironmentVariables["XDG_CONFIG_HOME"] = Path.Combine(Home, ".config");
      info.EnvironmentVariables["JETLOGLEVEL"] = "VERBOSE";
      // Mono keeps a named pipe as a socket in the temp folder, and its named mutex is not shared between processes, so
      // each run listens for later instances in a temp folder of its own.
      info.EnvironmentVariables["TMPDIR"] = Directory.CreateDirectory(Path.Combine(Home, "tmp")).FullName;
      myProcess = Process.Start(info);
      myProcess.ErrorDataReceived += (s, e) => { if (e.Data != null) lock (myLines) myLines.Add(e.Data); };
      myProcess.OutputDataReceived += (s, e) => { if (e.Data != null) lock (myLines) myLines.Add(e.Data); };
      myProcess.BeginErrorReadLine();
      myProcess.BeginOutputReadLine();
    }

    public string Home { get; }

    public static string NewHome() => Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "dp-" + Path.GetRandomFileName())).FullName;

    /// <summary>The user's non-roaming settings folder of the program under this home.</summary>
    public string SettingsFolder => Path.Combine(Home, ".local", "share", "JetBrains", "JetBrains.DotPeek");

    public static string ExePath
    {
      get
      {
        var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
        while (dir != null && !File.Exists(Path.Combine(dir.FullName, "Directory.Build.props"))) dir = dir.Parent;
        return Path.Combine(dir.FullName, "build", "bin", "JetBrains.DotPeek.exe");
      }
    }

    public string Output { get { lock (myLines) return string.Join("\n", myLines); } }

    public bool HasExited => myProcess.HasExited;

    /// <summary>Waits until a line of the log holds the text; false when the program ends or time runs out first.</summary>
    public bool WaitFor(string text, int seconds = 60)
    {
      var until = DateTime.UtcNow.AddSeconds(seconds);
      while (DateTime.UtcNow < until)
      {
        lock (myLines)
          if (myLines.Any(l => l.Contains(text))) return true;
        if (myProcess.HasExited) { myProcess.WaitForExit(); lock (myLines) return myLines.Any(l => l.Contains(text)); }
        Thread.Sleep(50);
      }
      return false;
    }

    public void Dispose()
    {
      try { if (!myProcess.HasExited) myProcess.Kill(); myProcess.WaitForExit(5000); } catch (Exception) { }
      try { Directory.Delete(Home, true); } catch (Exception) { }
    }
  }
}
