// Stand-in for the platform's description of an installed .NET platform: the folders that hold its assemblies.
using System.Collections.Generic;
using JetBrains.Annotations;
using JetBrains.Util;

namespace JetBrains.ProjectModel
{
  public class PlatformInfo
  {
    public PlatformInfo([NotNull] IList<FileSystemPath> platformFolders, [NotNull] IList<FileSystemPath> additionalAssemblyFolders)
    {
      PlatformFolders = platformFolders;
      AdditionalAssemblyFolders = additionalAssemblyFolders;
    }

    [NotNull] public IList<FileSystemPath> PlatformFolders { get; }
    [NotNull] public IList<FileSystemPath> AdditionalAssemblyFolders { get; }

    /// <summary>The platform's mscorlib, in its first folder.</summary>
    [NotNull] public FileSystemPath MscorlibPath => PlatformFolders[0].Combine("mscorlib.dll");
  }
}
