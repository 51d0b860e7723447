// Stand-in for the platform's presentation of an assembly's runtime and platform, read through System.Reflection.Metadata.
using System;
using System.IO;
using System.Reflection.Metadata;
using System.Reflection.PortableExecutable;
using JetBrains.Annotations;
using JetBrains.ProjectModel.Model2.Assemblies.Interfaces;
using JetBrains.Util;
using JetBrains.Util.Dotnet.TargetFrameworkIds;

namespace JetBrains.ReSharper.Feature.Services.Util
{
  public static class AssemblyVersionUtil
  {
    [NotNull]
    public static string GetRuntime([NotNull] JetBrains.ProjectModel.Model2.Assemblies.Interfaces.IAssemblyFile file) => GetRuntime(file.Location, out _);

    /// <summary>The metadata version the assembly was built for, e.g. "v4.0.30319", and its bitness.</summary>
    [NotNull]
    public static string GetRuntime([NotNull] FileSystemPath path, out bool isDetected)
    {
      isDetected = false;
      try
      {
        using (var stream = path.OpenFileForReading())
        using (var reader = new PEReader(stream))
        {
          var version = reader.GetMetadataReader().MetadataVersion;
          var flags = reader.PEHeaders.CorHeader.Flags;
          var machine = reader.PEHeaders.CoffHeader.Machine;
          isDetected = true;
          if (machine == Machine.Amd64 || machine == Machine.Arm64) return version + " / x64";
          if ((flags & CorFlags.Requires32Bit) != 0) return version + " / x86";
          return version + ((flags & CorFlags.Prefers32Bit) != 0 ? " / Any CPU (32-bit preferred)" : " / Any CPU");
        }
      }
      catch (Exception ex) when (ex is IOException || ex is BadImageFormatException || ex is InvalidOperationException || ex is NullReferenceException)
      {
        return "-";
      }
    }

    /// <summary>"name, version, platform" of the assembly file, e.g. "mscorlib, 4.0.0.0, Any CPU"; empty when the file can't be read.</summary>
    [NotNull]
    public static string PresentNameVersionPlatform([NotNull] IAssemblyFile assemblyFile)
    {
      var runtime = GetRuntime(assemblyFile.Location, out var isDetected);
      if (!isDetected) return "";
      var name = assemblyFile.Assembly.AssemblyName;
      return name.Name + ", " + name.Version + ", " + runtime.Substring(runtime.IndexOf(" / ", StringComparison.Ordinal) + 3);
    }

    [NotNull]
    public static string GetPlatformShortName([NotNull] TargetFrameworkId targetFrameworkId) => targetFrameworkId.PresentableName;
  }
}
