/*
 * Builds check-box rows for four text-control settings, mixing TextControlSettings and
 * StandaloneTextControlSettings keys. Each box is filled from the settings context when it is
 * created, and its state is written back only through an action queued in myOnOkActions. Nothing
 * reaches the settings until those actions run.
 */
using System;
using System.Linq.Expressions;
using System.Windows.Controls;
using JetBrains.Annotations;
using JetBrains.Application.Settings;
using JetBrains.Application.UI.Options;
using JetBrains.DataFlow;
using JetBrains.DotPeek.Resources;
using JetBrains.Standalone.TextControl;
using JetBrains.TextControl;
using JetBrains.UI.Avalon;

namespace JetBrains.DotPeek.Options.Pages
{
  public partial class DotPeekEditorPage
  {
    /// <summary>
    /// The general rows of the page: one check box per text-control setting, written on OK like
    /// the rest of the page.
    /// </summary>
    private void InitControls([NotNull] Lifetime lifetime, OptionsSettingsSmartContext ctx, StackPanel stack)
    {
      AddCheckBox(ctx, stack, (TextControlSettings x) => x.HighlightCurrentLine, Strings._HighlightCurrentLine_Text);
      AddCheckBox(ctx, stack, (StandaloneTextControlSettings x) => x.WordWrap, Strings._WordWrap_Text);
      AddCheckBox(ctx, stack, (StandaloneTextControlSettings x) => x.ShowWhitespaces, Strings.VisibleWhite_Spaces_Text);
      AddCheckBox(ctx, stack, (StandaloneTextControlSettings x) => x.ShowLineNumbers, Strings._LineNumbers_Text);
    }

    private void AddCheckBox<TKey>(OptionsSettingsSmartContext ctx, StackPanel stack, Expression<Func<TKey, bool>> entry, string text)
    {
      // The initial check state is read from the settings context once, when the row is built.
      var checkBox = new CheckBox { Margin = DotPeekOptionPageConstants.CheckBoxMargin, Content = text, IsChecked = ctx.GetValue(entry) };
      stack.AddChild(checkBox);
      // IsChecked is a nullable bool, so the comparison stores false for an unset state. The
      // lambda captures this box, so it writes whatever state the box has when the action runs.
      myOnOkActions.Add(() => ctx.SetValue(entry, checkBox.IsChecked == true));
    }
  }
}
