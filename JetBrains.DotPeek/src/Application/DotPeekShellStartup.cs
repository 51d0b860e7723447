/*
 * Opens a solution when the shell starts in the client. The path comes from the "solution"
 * command-line key if it resolves to a usable location, and then the main window caption shows
 * that solution's name. Otherwise a Default.sln in the user's non-roaming settings folder is used.
 * A missing file is first written with a minimal empty solution. The open is queued on the shell
 * locks once the initialization strategy has finished waiting, and its task is not awaited.
 */
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.Application.Components;
using JetBrains.Application.Environment.Components;
using JetBrains.Application.Hosting;
using JetBrains.Application.Parts;
using JetBrains.Application.Threading;
using JetBrains.Diagnostics;
using JetBrains.Lifetimes;
using JetBrains.ProjectModel.Impl;
using JetBrains.Standalone.Shell.StdApplicationUI.MainWindow;
using JetBrains.Threading;
using JetBrains.Util;
using JetBrains.Util.Logging;

namespace JetBrains.DotPeek.Application
{
  [ShellComponent(Instantiation.ActivatedInClient)]
  public class DotPeekShellStartup
  {
    public DotPeekShellStartup([NotNull] Lifetime lifetime, [NotNull] IShellLocks shellLocks, [NotNull] SolutionManagerImpl solutionManager,
      [NotNull] ProductSettingsLocation productSettingsLocation, [NotNull] IProductCommandLine commandLine,
      [NotNull] ILazy<IMainWindowBranding> windowBranding, [NotNull] IInitializationStrategy initializationStrategy)
    {
      var commandlineSolution = TryGetCommandlineSolution(commandLine);
      if (commandlineSolution != null)
        windowBranding.GetValueSync().Caption.Value = commandlineSolution.NameWithoutExtension;

      // This is never null, because GetDefaultSolution always returns a path.
      var solutionPath = commandlineSolution ?? GetDefaultSolution(productSettingsLocation);

      // Must run before the open, since a command-line path may name a .sln that does not exist
      // yet.
      EnsureSolution(solutionPath);

      initializationStrategy.Wait(() => shellLocks.Queue(lifetime, "OpenDotPeekSolution",
        () => TaskEx.NoAwait(solutionManager.OpenExistingSolutionAsync(solutionPath.ToVirtualFileSystemPath()))),
        lifetime, "Wait shell container");
    }

    [CanBeNull]
    static FileSystemPath TryGetCommandlineSolution([NotNull] ICommandLine commandLine)
    {
      if (!commandLine.IsKeyDefined("solution"))
        return null;

      var solutionPath = FileSystemPath.TryParse(commandLine.TryGetKeyValue("solution"));
      if (solutionPath.IsEmpty)
        return null;

      // A relative path is resolved against the startup folder, so "sub/x.sln" started in folder w
      // becomes w/sub/x.sln.
      if (!solutionPath.IsAbsolute)
        solutionPath = commandLine.StartupDirectory.Combine(solutionPath.FullPath);

      switch (solutionPath.Exists)
      {
        case FileSystemPath.Existence.File:
          return solutionPath;
        case FileSystemPath.Existence.Directory:
          // A folder maps to a solution inside it that is named after the folder: folder "Foo"
          // gives Foo/Foo.sln.
          return EnsureSlnExtension(solutionPath.Combine(solutionPath.Name));
        case FileSystemPath.Existence.Missing:
          // A missing file is accepted only when its parent folder exists. EnsureSolution creates
          // the file later.
          if (solutionPath.Directory.ExistsDirectory)
            return EnsureSlnExtension(solutionPath);
          break;
      }

      Logger.LogMessage(LoggingLevel.WARN, string.Format("Solution {0} does not exist. Fall back to the default solution.",
        solutionPath.QuoteIfNeeded()));

      return null;
    }

    static FileSystemPath EnsureSlnExtension(FileSystemPath path)
    {
      if (path.ExtensionWithDot == ".sln")
        return path;

      // The extension is appended rather than replaced, so "x.txt" becomes "x.txt.sln".
      return path.Directory.Combine(path.Name + ".sln");
    }

    [NotNull]
    static FileSystemPath GetDefaultSolution([NotNull] ProductSettingsLocation productSettingsLocation)
    {
      var localAppDataPath = productSettingsLocation.GetUserSettingsNonRoamingDir();
      // Creating the folder ensures that EnsureSolution can write Default.sln into it.
      localAppDataPath.CreateDirectory();
      return localAppDataPath.Combine("Default.sln");
    }

    static void EnsureSolution([NotNull] FileSystemPath solutionPath)
    {
      if (solutionPath.ExistsFile)
        return;

      solutionPath.WriteAllText(@"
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
