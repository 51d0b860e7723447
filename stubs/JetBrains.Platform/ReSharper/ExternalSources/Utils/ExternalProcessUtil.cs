// Stand-in for the platform's helpers that start other programs: the file manager showing a file.
using System.Diagnostics;
using JetBrains.Annotations;
using JetBrains.Util;

namespace JetBrains.ReSharper.ExternalSources.Utils
{
  public static class ExternalProcessUtil
  {
    /// <summary>Opens Windows Explorer on the file's folder with the file selected.</summary>
    public static void LocateInFileExplorer([NotNull] FileSystemPath path)
      => Process.Start("explorer.exe", "/select,\"" + path.FullPath + "\"");
  }
}
