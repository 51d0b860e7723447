/*
 * Chooses a solution file at shell startup, creates it if it is absent, and queues opening it
 * under a write lock. A path given by the "solution" command-line key takes priority. If that key
 * is missing or its path does not exist, the code uses Default.sln in the user's non-roaming
 * settings directory. EnsureSolution runs synchronously before the queued open, so the file exists
 * when OpenExistingSolution runs.
 */
using JetBrains.Annotations;
using JetBrains.Application.BuildScript;
using JetBrains.Application.Threading;
using JetBrains.Application.Hosting;
using JetBrains.Application.Environment.Components;
using JetBrains.Util;
using JetBrains.ProjectModel.Impl;
using JetBrains.Util.Logging;
using JetBrains.DataFlow;
using JetBrains.Application;

namespace JetBrains.DotPeek
{
  [ShellComponent]
  public class DotPeekShellStartup
  {
    public DotPeekShellStartup(
      Lifetime lifetime,
      IShellLocks shellLocks,
      SolutionManagerImpl solutionManager,
      ProductSettingsLocation productSettingsLocation,
      ICommandLine commandLine)
    {
      var solutionPath = TryGetCommandlineSolution(commandLine) ?? GetDefaultSolution(productSettingsLocation);

      EnsureSolution(solutionPath);
      shellLocks.Queue(
        lifetime,
        "OpenDotPeekSolution",
        () =>
          {
            using (shellLocks.UsingWriteLock())
              solutionManager.OpenExistingSolution(solutionPath);
          }
        );
    }

    /// <summary>
    /// Returns null when the key is absent, the value does not parse to a path, or the path does
    /// not exist. Relative paths are resolved against the startup directory. A folder named Libs
    /// maps to Libs\Libs.dotPeek.sln inside it.
    /// </summary>
    [CanBeNull]
    static FileSystemPath TryGetCommandlineSolution(ICommandLine commandLine)
    {
      if (!commandLine.IsKeyDefined("solution"))
        return null;

      string solutionFileOrFolder = commandLine.TryGetKeyValue("solution");
      FileSystemPath solutionPath = FileSystemPath.TryParse(solutionFileOrFolder);
      if (solutionPath.IsEmpty)
        return null;

      if (!solutionPath.IsAbsolute)
        solutionPath = commandLine.StartupDirectory.Combine(solutionPath.FullPath);

      switch (solutionPath.Exists)
      {
        case FileSystemPath.Existence.File: return solutionPath;
        // The combined file need not exist yet; EnsureSolution writes it.
        case FileSystemPath.Existence.Directory: return solutionPath.Combine(solutionPath.Name + ".dotPeek.sln");
        default:
          Logger.LogMessage(LoggingLevel.WARN, "Solution folder {0} does not exist. Fall back to the default solution.", solutionPath);
          return null;
      }
    }

    [NotNull]
    static FileSystemPath GetDefaultSolution(ProductSettingsLocation productSettingsLocation)
    {
      // Ensure we've always got a solution to open
      var userDir = productSettingsLocation.GetUserSettingsNonRoamingDir(ApplicationHostDetails.Host);
      // The directory is created first so the default solution file can be written into it.
      userDir.CreateDirectory();
      return userDir.Combine("Default.sln");
    }

    static void EnsureSolution(FileSystemPath solutionPath)
    {
      if (solutionPath.ExistsFile)
        return;

      // Writes a minimal solution file with no projects and only a solution-properties section,
      // giving the solution manager something valid to open.
      FileSystemPathOpenEx.WriteAllText(solutionPath, @"
Microsoft Visual Studio Solution File, Format Version 11.00
# Visual Studio 2010
Global
  GlobalSection(SolutionProperties) = preSolution
    HideSolutionNode = FALSE
  EndGlobalSection
EndGlobal
");
    }
  }
}
