/*
 * Immutable record of a diff tool found on disk: the name shown on its button, the executable
 * path, and the $1/$2 argument template.
 */
using JetBrains.Util;

namespace JetBrains.DotPeek.Diff {
  internal class KnownDiffToolParameters {
    public string Name { get; }
    public FileSystemPath Path { get; }
    public string CommandLineArguments { get; }

    public KnownDiffToolParameters(string name, FileSystemPath path, string commandLineArguments) {
      Name = name;
      Path = path;
      CommandLineArguments = commandLineArguments;
    }
  }
}
