// Stand-in for the platform's font styles.
using System;

namespace JetBrains.Application.UI.Components
{
  [Flags]
  public enum JetFontStyles
  {
    Regular = 0,
    Bold = 1,
    Italic = 2
  }
}
