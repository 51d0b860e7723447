// Stand-in for the platform's identifier matcher: case-insensitive; by substring, or by the starts of the identifier's parts.
using System;
using JetBrains.Annotations;

namespace JetBrains.Text
{
  public class IdentifierMatcher : IIdentifierMatcher
  {
    private readonly IdentifierMatchingStyle myStyle;

    public IdentifierMatcher([NotNull] string filter, IdentifierMatchingStyle style = IdentifierMatchingStyle.Algorithmic)
    {
      Filter = filter;
      myStyle = style;
    }

    public string Filter { get; }

    public bool Matches(string identifier)
    {
      if (myStyle == IdentifierMatchingStyle.Substring)
        return identifier.IndexOf(Filter, StringComparison.OrdinalIgnoreCase) >= 0;
      if (myStyle == IdentifierMatchingStyle.Namespace)
        return identifier.Equals(Filter, StringComparison.OrdinalIgnoreCase) || identifier.StartsWith(Filter + ".", StringComparison.OrdinalIgnoreCase);
      return Filter.Length == 0 || MatchesFrom(identifier, 0, 0);
    }

    /// <summary>The rest of the filter is a run of characters at a part start at or after the position, then matches the rest after that run.</summary>
    private bool MatchesFrom(string identifier, int position, int filterIndex)
    {
      if (filterIndex == Filter.Length) return true;
      for (var start = position; start < identifier.Length; start++)
      {
        if (!IsPartStart(identifier, start)) continue;
        for (var length = 0; start + length < identifier.Length && filterIndex + length < Filter.Length
                             && char.ToUpperInvariant(identifier[start + length]) == char.ToUpperInvariant(Filter[filterIndex + length]); length++)
          if (MatchesFrom(identifier, start + length + 1, filterIndex + length + 1)) return true;
      }
      return false;
    }

    private static bool IsPartStart(string identifier, int index)
    {
      if (index == 0) return true;
      char previous = identifier[index - 1], current = identifier[index];
      return !char.IsLetterOrDigit(previous) && char.IsLetterOrDigit(current)
             || char.IsUpper(current) && !char.IsUpper(previous)
             || char.IsDigit(current) && !char.IsDigit(previous);
    }
  }
}
