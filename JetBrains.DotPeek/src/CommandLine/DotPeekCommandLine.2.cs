/*
 * Wraps the product command line for the current solution and exposes the values the solution
 * needs from it: whether the "clear" key is present, the value of the "select" key, and the files
 * named by non-keyed parameters. File paths are resolved against StartupDirectory, and callers can
 * subscribe to parameters added later.
 */
namespace JetBrains.DotPeek.CommandLine
{
  using System.Linq;
  using JetBrains.Annotations;
  using JetBrains.Application.Hosting;
  using JetBrains.Application.Parts;
  using JetBrains.DataFlow;
  using JetBrains.Lifetimes;
  using JetBrains.ProjectModel;
  using JetBrains.Util;

  [SolutionComponent(Instantiation.DemandAnyThreadSafe)]
  public class DotPeekCommandLine
  {
    private readonly IProductCommandLine myCommandLine;

    public DotPeekCommandLine(IProductCommandLine commandLine)
    {
      myCommandLine = commandLine;
    }

    public bool ClearAssemblyList => myCommandLine.IsKeyDefined("clear", false);

    [CanBeNull]
    public string SelectKey => myCommandLine.TryGetKeyValue("select", false);

    /// <summary>
    /// Parameters that fail to parse are dropped, relative paths are combined with
    /// StartupDirectory, and only paths naming an existing file are kept; e.g. a relative "a.dll"
    /// becomes StartupDirectory combined with "a.dll", or is omitted if no such file exists.
    /// </summary>
    public FileSystemPath[] FilesToOpen =>
      myCommandLine.NonKeyedParameters.SelectNotNull(s => FileSystemPath.TryParse(s))
        .Select(path => path.IsAbsolute ? path : StartupDirectory.Combine(path.FullPath))
        .Where(path => path.ExistsFile).ToArray();

    public FileSystemPath StartupDirectory => myCommandLine.StartupDirectory;

    /// <summary>
    /// Only additions to the parameter collection reach the handler, and only while lifetime is
    /// alive; removals are not forwarded.
    /// </summary>
    public void AdviseParametersAdd(Lifetime lifetime, System.Action<AddRemoveIndexEventArgs<CommandLineParameter>> handler)
    {
      myCommandLine.Parameters.AddRemove.Advise_Add(lifetime, handler);
    }
  }
}
