// Stand-in for the platform's location of an assembly: a file on disk, read as a stream.
using System;
using System.IO;
using JetBrains.Annotations;
using JetBrains.Util;

namespace JetBrains.Metadata.Reader.API
{
  public interface IAssemblyLocation
  {
    [NotNull] string Name { get; }

    /// <summary>The file on disk that holds the assembly; null when it is in no file.</summary>
    [CanBeNull] FileSystemPath AssemblyPhysicalPath { get; }

    T ReadStream<T>([NotNull] Func<Stream, T> read);

    [NotNull] byte[] ReadAllBytes();
  }
}
