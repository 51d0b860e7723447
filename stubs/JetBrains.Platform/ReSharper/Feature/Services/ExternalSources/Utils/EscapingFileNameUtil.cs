// Stand-in for the platform's escaping of names of the files made from compiled code: characters a file name can't hold go as %XX.
using System;
using JetBrains.Annotations;

namespace JetBrains.ReSharper.Feature.Services.ExternalSources.Utils
{
  public static class EscapingFileNameUtil
  {
    [NotNull] public static string EscapeFileName([NotNull] string name) => Uri.EscapeDataString(name);

    [NotNull] public static string UnescapeFileName([NotNull] string fileName) => Uri.UnescapeDataString(fileName);
  }
}
