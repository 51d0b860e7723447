// Stand-in for the platform's match of a goto search: the identifier found and the matcher that found it.
using JetBrains.Annotations;
using JetBrains.Text;

namespace JetBrains.ReSharper.Feature.Services.Navigation.Goto.Misc
{
  public class MatchingInfo
  {
    public MatchingInfo([NotNull] IIdentifierMatcher matcher, [NotNull] string identifier, bool isValid)
    {
      Matcher = matcher;
      Identifier = identifier;
      IsValid = isValid;
    }

    [NotNull] public IIdentifierMatcher Matcher { get; }
    [NotNull] public string Identifier { get; }
    public bool IsValid { get; }
  }
}
