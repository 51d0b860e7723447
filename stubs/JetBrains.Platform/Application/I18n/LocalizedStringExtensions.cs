// Stand-in for the platform's marks of texts that are not to be translated.
using JetBrains.Annotations;

namespace JetBrains.Application.I18n
{
  public static class LocalizedStringExtensions
  {
    [NotNull] public static string NON_LOCALIZABLE([NotNull] this string text) => text;
  }
}
