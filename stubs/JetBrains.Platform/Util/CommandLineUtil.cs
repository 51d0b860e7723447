// Stand-in for the platform's command-line helpers.
using System.Collections.Generic;
using System.Linq;
using System.Text;
using JetBrains.Annotations;

namespace JetBrains.Util
{
  public static class CommandLineUtil
  {
    /// <summary>The arguments joined by spaces; one that is empty or holds a space, tab or quote is quoted, its quotes and the backslashes before them escaped.</summary>
    [NotNull]
    public static string ToString([NotNull] IEnumerable<string> arguments) => string.Join(" ", arguments.Select(Quote));

    private static string Quote(string argument)
    {
      if (argument.Length > 0 && argument.IndexOfAny(new[] { ' ', '\t', '"' }) < 0) return argument;
      var result = new StringBuilder("\"");
      var backslashes = 0;
      foreach (var c in argument)
      {
        if (c == '\\') { backslashes++; continue; }
        result.Append('\\', c == '"' ? backslashes * 2 + 1 : backslashes).Append(c);
        backslashes = 0;
      }
      return result.Append('\\', backslashes * 2).Append('"').ToString();
    }
  }
}
