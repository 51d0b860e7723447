// Stand-in for the platform's formatting of resource texts.
using System.Globalization;
using JetBrains.Annotations;

namespace JetBrains.Application.I18n
{
  public static class StringFormatEx
  {
    [NotNull]
    public static string Format([NotNull] this string format, params object[] args) => string.Format(CultureInfo.CurrentCulture, format, args);
  }
}
