using System.Windows;
using System.Windows.Controls;
using JetBrains.DotPeek.Resources;

namespace JetBrains.DotPeek.Options.Pages
{
  /// <summary>
  /// The matching-delimiters rows of the Editor page: whether the match of the delimiter at the
  /// caret is highlighted, at which sides, and with what. The side and style choices are enabled
  /// only while the highlighting is on.
  /// </summary>
  public class HighlightingDelimitersOptionsControl : UserControl
  {
    public readonly CheckBox HighlightMatchingDelimiters = new CheckBox { Content = Strings.Highlight_MatchingDelimitersWhenCaretIs_Text };
    public readonly RadioButton HighlightMatchingDelimitersAtOuterSide = new RadioButton { Content = Strings.At_OuterSide_Text, GroupName = "Position" };
    public readonly RadioButton HighlightMatchingDelimitersAtBothSides = new RadioButton { Content = Strings.At_BothSides_Text, GroupName = "Position" };
    public readonly RadioButton BraceMatchingStyleColor = new RadioButton { Content = Strings.Color_Text, GroupName = "Style" };
    public readonly RadioButton BraceMatchingStyleOutline = new RadioButton { Content = Strings.Outline_Text, GroupName = "Style" };

    public HighlightingDelimitersOptionsControl()
    {
      var choices = new StackPanel { Margin = new Thickness(20, 0, 0, 0) };
      choices.Children.Add(HighlightMatchingDelimitersAtOuterSide);
      choices.Children.Add(HighlightMatchingDelimitersAtBothSides);
      choices.Children.Add(new TextBlock { Text = Strings.HighlightWith_Text, Margin = new Thickness(0, 4, 0, 0) });
      choices.Children.Add(BraceMatchingStyleColor);
      choices.Children.Add(BraceMatchingStyleOutline);

      HighlightMatchingDelimiters.Checked += (sender, args) => choices.IsEnabled = true;
      HighlightMatchingDelimiters.Unchecked += (sender, args) => choices.IsEnabled = false;
      choices.IsEnabled = false;

      var content = new StackPanel();
      content.Children.Add(HighlightMatchingDelimiters);
      content.Children.Add(choices);
      Content = content;
    }
  }
}
