/*
 * Describes a framework that reports whether it is installed and lists its assemblies.
 */
using System.Collections.Generic;

namespace JetBrains.DotPeek.PeekFx.FrameworkDefinitions
{
  public interface IFramework
  {
    bool IsInstalled();
    IEnumerable<string> GetAssemblies();
  }
}
