// Stand-in for the platform's conversions between fonts and font attributes.
namespace JetBrains.UI.Components.Fonts
{
  public static class FontAttributesUtil
  {
    public static FontAttributes FromFont(EitherFont font) => new FontAttributes(font.Family, font.Size, font.Style);

    public static EitherFont ToFont(FontAttributes attributes) => new EitherFont(attributes.Family, attributes.Size, attributes.Style);
  }
}
