// Stand-in for the platform's location of an assembly in a file.
using System;
using System.IO;
using JetBrains.Annotations;
using JetBrains.Util;

namespace JetBrains.Metadata.Reader.API
{
  /// <summary>
  /// Each read opens the file anew, and ReadStream closes it once the delegate returns.
  /// </summary>
  public class FileAssemblyLocation : IAssemblyLocation
  {
    public FileAssemblyLocation([NotNull] FileSystemPath path) { AssemblyPhysicalPath = path; }

    public string Name => AssemblyPhysicalPath.Name;

    public FileSystemPath AssemblyPhysicalPath { get; }

    public T ReadStream<T>(Func<Stream, T> read)
    {
      using (var stream = AssemblyPhysicalPath.OpenFileForReading()) return read(stream);
    }

    public byte[] ReadAllBytes() => AssemblyPhysicalPath.ReadAllBytes();

    public override string ToString() => AssemblyPhysicalPath.FullPath;
  }
}
