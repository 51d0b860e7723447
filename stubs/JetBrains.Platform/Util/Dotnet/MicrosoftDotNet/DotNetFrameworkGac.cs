// Stand-in for the platform's reader of the global assembly cache: the files of an assembly name, one per version and key folder.
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;

namespace JetBrains.Util.Dotnet.MicrosoftDotNet
{
  public static class DotNetFrameworkGac
  {
    /// <summary>&lt;gac&gt;\Name\&lt;version&gt;__&lt;key&gt;\Name.dll, the layout of the GAC before .NET 4 (and of Mono's).</summary>
    [NotNull]
    public static IEnumerable<FileSystemPath> GetCandidatesFromGac([NotNull] string name, [NotNull] FileSystemPath gacPath)
      => gacPath.IsEmpty ? Enumerable.Empty<FileSystemPath>() : Candidates(gacPath.Combine(name), name);

    /// <summary>The same below each of the kinds of the .NET 4 GAC (GAC_MSIL, GAC_32, GAC_64), or directly below a GAC without kinds.</summary>
    [NotNull]
    public static IEnumerable<FileSystemPath> GetCandidatesFromGac40([NotNull] string name, [NotNull] FileSystemPath gac40Path)
    {
      if (gac40Path.IsEmpty) return Enumerable.Empty<FileSystemPath>();
      return new[] { "GAC_MSIL", "GAC_32", "GAC_64" }.Select(kind => gac40Path.Combine(kind).Combine(name)).Concat(new[] { gac40Path.Combine(name) })
        .SelectMany(folder => Candidates(folder, name));
    }

    private static IEnumerable<FileSystemPath> Candidates(FileSystemPath nameFolder, string name)
      => nameFolder.GetChildDirectories().Select(folder => folder.Combine(name + ".dll")).Where(file => file.ExistsFile);
  }
}
