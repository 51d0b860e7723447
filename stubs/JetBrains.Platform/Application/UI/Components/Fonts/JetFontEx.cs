// Stand-in for the platform's font helpers: the WPF font family of a font.
using System.Windows.Media;
using JetBrains.Annotations;

namespace JetBrains.Application.UI.Components.Fonts
{
  public static class JetFontEx
  {
    [NotNull]
    public static FontFamily FontFamily([NotNull] this JetFont font) => new FontFamily(font.FontFamilyName);
  }
}
