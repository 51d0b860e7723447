// Stand-in for the platform's page of web proxy settings; its rows are the platform's and are not shown here.
using JetBrains.Annotations;
using JetBrains.Application.UI.Options.OptionsDialog;
using JetBrains.DataFlow;

namespace JetBrains.Application.UI.Options.OptionPages
{
  public class WebProxySettingsPageBase : SimpleOptionsPage
  {
    public WebProxySettingsPageBase([NotNull] Lifetime lifetime, [NotNull] OptionsSettingsSmartContext settings) : base(lifetime, settings) { }
  }
}
