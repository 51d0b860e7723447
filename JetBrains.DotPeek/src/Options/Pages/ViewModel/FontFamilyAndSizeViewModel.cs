/*
 * Carries the font family and size properties, the values offered for each, and a caption for the
 * font picker view. It only stores what its constructor receives. Edits made in the view go
 * straight into the passed-in properties, which the owning page reads back on OK.
 */
using System.Collections.Generic;
using JetBrains.Application.UI.UIAutomation;
using JetBrains.DataFlow;

namespace JetBrains.DotPeek.Options.Pages.ViewModel
{
  public class FontFamilyAndSizeViewModel : AAutomation
  {
    public IProperty<string> FontFamily { get; private set; }
    public IProperty<int> FontSize { get; private set; }
    /// <summary>
    /// Kept exactly as given, so a deferred query passed in is enumerated again on every read.
    /// </summary>
    public IEnumerable<string> FontFamilyPossibleValues { get; private set; }
    public IEnumerable<int> FontSizePossibleValues { get; private set; }
    public string Prefix { get; private set; }

    public FontFamilyAndSizeViewModel(IProperty<string> fontFamily, IEnumerable<string> fontFamilyPossibleValues, IProperty<int> fontSize, IEnumerable<int> fontSizePossibleValues, string prefix)
    {
      FontFamily = fontFamily;
      FontFamilyPossibleValues = fontFamilyPossibleValues;
      FontSize = fontSize;
      FontSizePossibleValues = fontSizePossibleValues;
      Prefix = prefix;
    }
  }
}
