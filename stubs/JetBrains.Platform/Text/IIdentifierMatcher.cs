// Stand-in for the platform's matcher of identifiers against a typed filter.
using JetBrains.Annotations;

namespace JetBrains.Text
{
  public interface IIdentifierMatcher
  {
    [NotNull] string Filter { get; }

    bool Matches([NotNull] string identifier);
  }
}
