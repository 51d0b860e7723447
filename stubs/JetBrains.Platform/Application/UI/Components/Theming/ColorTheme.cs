// Stand-in for the platform's colour theme: the colours that the theme's fillers set, by colour key.
using System.Collections.Generic;
using JetBrains.Util.Media;

namespace JetBrains.Application.UI.Components.Theming
{
  public class ColorTheme
  {
    private readonly Dictionary<object, JetRgbaColor> myColors = new Dictionary<object, JetRgbaColor>();

    public void SetColor(object key, JetRgbaColor color) => myColors[key] = color;

    /// <summary>The colour set for the key, if any.</summary>
    public JetRgbaColor? GetColor(object key) => myColors.TryGetValue(key, out var color) ? color : (JetRgbaColor?) null;
  }
}
