// Stand-in for the platform's manager of the installed .NET platforms: the framework folders and the GAC of the running runtime.
using System;
using System.Linq;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.Util;

namespace JetBrains.ProjectModel
{
  [ShellComponent]
  public class PlatformManager : IPlatformManager
  {
    private static readonly bool ourIsMono = Type.GetType("Mono.Runtime") != null;

    /// <summary>The GAC of .NET 4 and later (under Mono, the runtime's own GAC).</summary>
    [NotNull]
    public FileSystemPath Gac40Path => ourIsMono
      ? FileSystemPath.TryParse(Path.Combine(Path.GetDirectoryName(RuntimeEnvironment.GetRuntimeDirectory().TrimEnd('/', '\\')), "gac"))
      : FileSystemPath.TryParse(Path.Combine(WindowsFolder, "Microsoft.NET", "assembly"));

    /// <summary>The GAC folder of .NET 2 and 3.5; the folder above it holds all of its kinds. Mono has none.</summary>
    [NotNull]
    public FileSystemPath GacPath => ourIsMono ? FileSystemPath.Empty : FileSystemPath.TryParse(Path.Combine(WindowsFolder, "assembly", "GAC"));

    /// <summary>The running runtime's platform.</summary>
    [NotNull]
    public IEnumerable<PlatformInfo> GetAllPlatformInfos()
    {
      yield return new PlatformInfo(new[] { FileSystemPath.TryParse(RuntimeEnvironment.GetRuntimeDirectory()) }, new FileSystemPath[0]);
    }

    /// <summary>The platform that the program runs on.</summary>
    [NotNull]
    public PlatformInfo GetDefaultPlatformInfo() => GetAllPlatformInfos().First();

    private static string WindowsFolder => Environment.GetFolderPath(Environment.SpecialFolder.Windows);
  }
}
