// Stand-in for the platform's navigation point of a file on disk.
using JetBrains.Annotations;
using JetBrains.Util;

namespace JetBrains.ReSharper.Feature.Services.Navigation
{
  public class FileSystemPathNavigationPoint
  {
    public FileSystemPathNavigationPoint([NotNull] FileSystemPath file) { File = file; }

    [NotNull] public FileSystemPath File { get; }
  }
}
