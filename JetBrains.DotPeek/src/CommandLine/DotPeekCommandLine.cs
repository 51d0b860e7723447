/*
 * Solution-level view of the process command line: a clear flag, an optional select value, the
 * files to open and the startup directory. AdviseParametersAdd runs a handler for parameters added
 * later, for as long as the given lifetime lasts.
 */
using JetBrains.Annotations;
using JetBrains.Application.Hosting;
using JetBrains.DataFlow;
using JetBrains.ProjectModel;
using JetBrains.Util;
using System;
using System.Linq;

namespace JetBrains.DotPeek.CommandLine
{
  [SolutionComponent]
  public class DotPeekCommandLine
  {
    private readonly ICommandLine myCommandLine;

    public DotPeekCommandLine(ICommandLine commandLine)
    {
      this.myCommandLine = commandLine;
    }

    public bool ClearAssemblyList => this.myCommandLine.IsKeyDefined("clear");

    [CanBeNull]
    public string SelectKey => this.myCommandLine.TryGetKeyValue("select");

    /// <summary>
    /// Recomputed on every access. Unparseable arguments are dropped, relative paths are resolved
    /// against StartupDirectory, and only paths of existing files remain, so "a.dll" started in
    /// C:\Tools becomes C:\Tools\a.dll if that file exists.
    /// </summary>
    public FileSystemPath[] FilesToOpen => this.myCommandLine.NonKeyedParameters.SelectNotNull<string, FileSystemPath>((Func<string, FileSystemPath>) (s => FileSystemPath.TryParse(s))).Select<FileSystemPath, FileSystemPath>((Func<FileSystemPath, FileSystemPath>) (path => !path.IsAbsolute ? this.StartupDirectory.Combine(path.FullPath) : path)).Where<FileSystemPath>((Func<FileSystemPath, bool>) (path => path.ExistsFile)).ToArray<FileSystemPath>();

    public FileSystemPath StartupDirectory => this.myCommandLine.StartupDirectory;

    public void AdviseParametersAdd(
      Lifetime lifetime,
      Action<AddRemoveIndexEventArgs<CommandLineParameter>> handler)
    {
      ((IReadonlyListEvents<CommandLineParameter>) this.myCommandLine.Parameters).AddRemove.Advise_Add(lifetime, handler);
    }
  }
}
