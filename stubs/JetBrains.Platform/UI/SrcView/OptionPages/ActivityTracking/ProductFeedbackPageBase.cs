// Stand-in for the platform's options page of product feedback (usage statistics); its rows are the platform's and are not shown here.
using JetBrains.Annotations;
using JetBrains.Application.UI.Options;
using JetBrains.Application.UI.Options.OptionsDialog;
using JetBrains.DataFlow;

namespace JetBrains.UI.SrcView.OptionPages.ActivityTracking
{
  public class ProductFeedbackPageBase : SimpleOptionsPage
  {
    public ProductFeedbackPageBase([NotNull] Lifetime lifetime, [NotNull] OptionsSettingsSmartContext optionsSettingsSmartContext)
      : base(lifetime, optionsSettingsSmartContext)
    {
    }
  }
}
