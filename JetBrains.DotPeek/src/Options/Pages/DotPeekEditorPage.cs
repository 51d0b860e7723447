/*
 * Builds the Editor options page as one vertical stack: the controls from InitControls, the
 * brace-highlighting options, then the font family and size pickers. Each Init method reads
 * current values from the settings context into its controls and queues a closure in
 * myOnOkActions. Nothing is written back until OnOk runs those closures in the order they were
 * queued, then calls the base OnOk.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.Application.Settings;
using JetBrains.Application.UI.Options;
using JetBrains.DataFlow;
using JetBrains.ReSharper.Feature.Services.MatchingBrace;
using JetBrains.TextControl;
using JetBrains.TextControl.DocumentMarkup;
using JetBrains.UI.Avalon;
using JetBrains.UI.Components.Fonts;
using JetBrains.UI.CrossFramework;
using JetBrains.UI.Icons;
using JetBrains.UI.Options;
using JetBrains.UI.PopupMenu;
using JetBrains.Standalone.Shell.Components.Fonts;
using Image = System.Drawing.Image;

namespace JetBrains.DotPeek.Options.Pages
{
  [DotPeekOptionsPage(PID, "Editor", "OptionPages.environmentEditor", ParentId = "Environment")]
  public partial class DotPeekEditorPage : UI.Options.Helpers.AOptionsPage
  {
    private const string PID = "EnvironmentEditor";   
    /// <summary>
    /// Filled by the Init methods during construction and run only from OnOk.
    /// </summary>
    private readonly List<Action> myOnOkActions = new List<Action>();
    private readonly FontsManager myFontsManager;
    private readonly TextControlManager myTextControlManager;

    public DotPeekEditorPage([NotNull] Lifetime lifetime, OptionsSettingsSmartContext ctx, FontsManager fontsManager, TextControlManager textControlManager)
      : base(lifetime, PID)
    {
      myFontsManager = fontsManager;
      myTextControlManager = textControlManager;
      var container = new StackPanel { Margin = DotPeekOptionPageConstants.PageMargin };

      InitControls(lifetime, ctx, container);
      InitHighlightingOptionsControl(ctx, container);
      InitFontControls(ctx, container);

      Control = container;
    }

    public override bool OnOk()
    {
      myOnOkActions.ForEach(action => action());
      return base.OnOk();
    }

    private void InitFontControls(OptionsSettingsSmartContext ctx, StackPanel stack)
    {
      // Falls back to the default code font when the settings hold no code font.
      EitherFont font = FontSettingsUtil.GetValue<CodeFontSettings>(ctx) ?? myFontsManager.DefaultCodeFont;

      // Family names are sorted using current-culture, case-insensitive comparison.
      IList<string> fontSources = Fonts.SystemFontFamilies.Select(x => x.Source).OrderBy(x => x, StringComparer.CurrentCultureIgnoreCase).ToList();

      var fontFamilyComboBox = new ComboBox { Margin = new Thickness(5, 0, 0, 0), Width = 250, ItemsSource = fontSources, SelectedItem = font.AvalonFont.FontFamilyName };
      // The sizes offered are 6 through 23, that is 18 values starting at 6. The current size is
      // truncated to int, so 10.5 selects 10, and a size outside that range matches no item.
      var fontSizeComboBox = new ComboBox { Width = 50, Margin = new Thickness(5, 0, 0, 0), ItemsSource = Enumerable.Range(6, 18), SelectedItem = (int)font.AvalonFont.Size };
            
      var panel = new StackPanel();
      panel.Orientation = Orientation.Horizontal;
      panel.Margin = DotPeekOptionPageConstants.CheckBoxMargin;
      panel.AddChild(new TextBlock { VerticalAlignment = VerticalAlignment.Center, Text = "Font:" });
      panel.AddChild(fontFamilyComboBox);
      panel.AddChild(fontSizeComboBox);
      stack.AddChild(panel);

      myOnOkActions.Add(() => 
        {
          // The family cast assumes a selection; with no size selected, the current font size is
          // kept.
          string selectedFontFamily = (string)fontFamilyComboBox.SelectedItem;
          int selectedFontSize = fontSizeComboBox.SelectedItem != null ? (int)fontSizeComboBox.SelectedItem : (int)font.AvalonFont.Size;
          // The saved font always has normal weight and style, whatever the previous font had.
          EitherFont newFont = new AvalonFont(selectedFontFamily, selectedFontSize, FontWeights.Normal, FontStyles.Normal);
          FontSettingsUtil.SetValue<CodeFontSettings>(ctx, newFont);

          // TextControls don't update on font-changed, so we explicitly update the color scheme.
          TextAttributes attributes = new TextAttributes(FontAttributesUtil.FromFont(newFont), System.Drawing.Color.Black, System.Drawing.Color.White, Effect.EMPTY);
          foreach (ITextControl textControl in myTextControlManager.TextControls)
          {
            // Each control gets a modified copy assigned through its Scheme setter, instead of
            // having its current scheme edited in place.
            TextControlScheme newScheme = textControl.Scheme.Copy();
            newScheme.Attributes = attributes;
            textControl.Scheme = newScheme;
          }
        });
    }

    private void InitHighlightingOptionsControl(OptionsSettingsSmartContext ctx, StackPanel stack)
    {
      var control = new HighlightingDelimitersOptionsControl
        {
          Margin = DotPeekOptionPageConstants.CheckBoxMargin.Add(new Thickness(0, 5, 0, 0))
        };

      var position = ctx.GetValue((MatchingBraceHighlightingSettings settings) => settings.Position);
      // Maps the stored position onto three check boxes (highlight, both sides, outer side): None
      // gives unchecked/checked/unchecked, Outer gives checked/unchecked/checked, and Both gives
      // checked/checked/unchecked.
      control.HighlightMatchingDelimiters.IsChecked = position != BraceMatchingPosition.None;
      control.HighlightMatchingDelimitersAtBothSides.IsChecked = position != BraceMatchingPosition.Outer;
      control.HighlightMatchingDelimitersAtOuterSide.IsChecked = position == BraceMatchingPosition.Outer;

      var style = ctx.GetValue((MatchingBraceHighlightingSettings settings) => settings.Style);
      control.BraceMatchingStyleColor.IsChecked = style == BraceMatchingStyle.Color;
      control.BraceMatchingStyleOutline.IsChecked = style == BraceMatchingStyle.Outline;

      stack.AddChild(control);

      myOnOkActions.Add(
        () =>
          {
            // Only the first two boxes are read back. An unchecked main box means None; otherwise
            // the result is Both when both-sides is checked and Outer when it is not, and the
            // outer-side box plays no part. IsChecked is nullable, so a null state counts as
            // unchecked.
            var newPosition = control.HighlightMatchingDelimiters.IsChecked == true
              ? (control.HighlightMatchingDelimitersAtBothSides.IsChecked == true ? BraceMatchingPosition.Both : BraceMatchingPosition.Outer)
              : BraceMatchingPosition.None;
            ctx.SetValue((MatchingBraceHighlightingSettings settings) => settings.Position, newPosition);
            // Style is Color only when the color box is checked; any other state saves Outline.
            ctx.SetValue((MatchingBraceHighlightingSettings settings) => settings.Style, control.BraceMatchingStyleColor.IsChecked == true ? BraceMatchingStyle.Color : BraceMatchingStyle.Outline);
          });
    }
  }
}
