// Stand-in for the platform's string extensions.
using JetBrains.Annotations;

namespace JetBrains.Util.Extension
{
  public static class StringExtensions
  {
    public static bool IsNullOrEmpty([CanBeNull] this string text) => string.IsNullOrEmpty(text);

    /// <summary>"true" in any case is true; anything else false.</summary>
    public static bool ToBool([CanBeNull] this string text) => bool.TryParse(text, out var value) && value;
  }
}
