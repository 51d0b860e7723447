/*
 * Data a font family and size editor binds to: two editable properties and the values offered for
 * each.
 */
using System.Collections.Generic;
using JetBrains.Application.UI.UIAutomation;
using JetBrains.DataFlow;

namespace JetBrains.DotPeek.Options.Pages.ViewModel
{
  public class FontFamilyAndSizeViewModel : AAutomation
  {
    /// <summary>
    /// Keeps the caller's properties and sequences as given, without checks or copies, so edits
    /// through FontFamily and FontSize reach the caller's properties.
    /// </summary>
    public FontFamilyAndSizeViewModel(
      IProperty<string> fontFamily, IEnumerable<string> fontFamilyPossibleValues,
      IProperty<int> fontSize, IEnumerable<int> fontSizePossibleValues,
      string prefix)
    {
      FontFamily = fontFamily;
      FontFamilyPossibleValues = fontFamilyPossibleValues;
      FontSize = fontSize;
      FontSizePossibleValues = fontSizePossibleValues;
      Prefix = prefix;
    }

    public IProperty<string> FontFamily { get; }
    public IProperty<int> FontSize { get; }

    public IEnumerable<string> FontFamilyPossibleValues { get; }
    public IEnumerable<int> FontSizePossibleValues { get; }

    public string Prefix { get; }
  }
}
