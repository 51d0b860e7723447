// Stand-in for the platform's description of the running host.
using System.Reflection;
using JetBrains.Annotations;

namespace JetBrains.Application
{
  [ShellComponent]
  public class HostInfo
  {
    /// <summary>The name of the running program.</summary>
    [NotNull] public string Name => (Assembly.GetEntryAssembly() ?? typeof(HostInfo).Assembly).GetName().Name;
  }
}
