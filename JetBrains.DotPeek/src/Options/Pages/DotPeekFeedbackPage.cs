/*
 * Declares the product feedback options page for dotPeek. The attribute supplies its title from a
 * shared CommonStrings resource, its icon from the usage statistics icons, and the help topic for
 * data collection.
 */
using JetBrains.Application.Help;
using JetBrains.Application.UI.Options;
using JetBrains.DataFlow;
using JetBrains.UI.Resources;
using JetBrains.UI.SrcView.OptionPages.ActivityTracking;
using JetBrains.UsageStatistics.Resources;

namespace JetBrains.DotPeek.Options.Pages
{
  /// <summary>
  /// Product feedback page under "Environment" at Sequence 3; all content comes from
  /// ProductFeedbackPageBase.
  /// </summary>
  [DotPeekOptionsPage("ProductFeedback", "Product Feedback", typeof(UsageStatisticsThemedIcons.ProductUsagePage),
    NameResourceType = typeof(CommonStrings), NameResourceName = nameof(CommonStrings.Feedback_ProductFeedbackOptionPageTitle),
    Sequence = 3, ParentId = "Environment", HelpKeyword = HelpId.Options_CollectData)]
  internal class DotPeekFeedbackPage : ProductFeedbackPageBase
  {
    /// <summary>
    /// The lifetime and settings context are passed to the base class unchanged, and this
    /// constructor adds no options of its own.
    /// </summary>
    public DotPeekFeedbackPage(Lifetime lifetime, OptionsSettingsSmartContext optionsSettingsSmartContext)
      : base(lifetime, optionsSettingsSmartContext)
    {
    }
  }
}
