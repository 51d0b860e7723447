using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using JetBrains.Application.UI.Options;
using JetBrains.Application.UI.Options.OptionsDialog;
using JetBrains.Application.UI.UIAutomation;
using JetBrains.DataFlow;

namespace JetBrains.DotPeek.Options
{
  /// <summary>
  /// An options page of setting rows that also holds custom rows: view models that views of their
  /// own show. Their texts are no row captions, so a page adds them to its keywords itself.
  /// </summary>
  public class CustomSimpleOptionsPage : SimpleOptionsPage
  {
    private readonly List<AAutomation> myCustomOptions = new List<AAutomation>();

    public CustomSimpleOptionsPage([NotNull] Lifetime lifetime, [NotNull] OptionsSettingsSmartContext optionsSettingsSmartContext)
      : base(lifetime, optionsSettingsSmartContext)
    {
    }

    [NotNull] public IReadOnlyList<AAutomation> CustomOptions => myCustomOptions;

    /// <summary>The row takes its place among the page's rows, where the dialog shows it by its view.</summary>
    public void AddCustomOption([NotNull] AAutomation viewModel)
    {
      myCustomOptions.Add(viewModel);
      base.AddCustomOption(viewModel);
    }

    /// <summary>
    /// The captions of the rows and the page's tag words, by which the options search finds the
    /// page.
    /// </summary>
    [NotNull]
    public virtual OptionsPageKeywords GetKeywords()
    {
      return new OptionsPageKeywords(OptionEntities.Where(option => option.Text != null).Select(option => option.Text)
        .Concat(GetTagKeywordsForPage()).Select(text => new OptionsPageKeyword(text)));
    }
  }
}
