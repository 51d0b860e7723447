// Stand-in for the platform's string helpers that callers use.
using JetBrains.Annotations;

namespace JetBrains.Util
{
  public static class StringUtil
  {
    public static bool IsEmpty([CanBeNull] this string text) => string.IsNullOrEmpty(text);

    public static bool IsNotEmpty([CanBeNull] this string text) => !string.IsNullOrEmpty(text);

    /// <summary>The text in quotes when it holds a space or is empty.</summary>
    [NotNull] public static string QuoteIfNeeded([CanBeNull] this string text) => string.IsNullOrEmpty(text) || text.IndexOf(' ') >= 0 ? "\"" + text + "\"" : text;

    /// <summary>The text without the suffix at its end, when it ends with it.</summary>
    [NotNull] public static string TrimFromEnd([NotNull] this string text, [NotNull] string suffix, System.StringComparison comparison)
      => text.EndsWith(suffix, comparison) ? text.Substring(0, text.Length - suffix.Length) : text;

    public static bool IsNullOrWhitespace([CanBeNull] this string text) => string.IsNullOrWhiteSpace(text);
  }
}
