// Stand-in for the platform's string helpers.
using JetBrains.Annotations;

namespace JetBrains.Util
{
  public static class StringUtil
  {
    public static bool IsEmpty([CanBeNull] string text) => string.IsNullOrEmpty(text);

    public static bool IsNullOrWhitespace([CanBeNull] string text) => string.IsNullOrWhiteSpace(text);
  }
}
