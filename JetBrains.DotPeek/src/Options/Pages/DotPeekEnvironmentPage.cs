/*
 * Declares the top-level "Environment" options page, which has no rows of its own and is the
 * parent of the general and tabs pages.
 */
using JetBrains.Application.UI.Options.OptionsDialog;
using JetBrains.Application.Help;
using JetBrains.Application.Resources;

namespace JetBrains.DotPeek.Options.Pages
{
  [DotPeekOptionsPage(Pid, "Environment", NameResourceType = typeof(Strings),
    NameResourceName = nameof(Strings.EnvironmentOptionPageTitle),
    Sequence = 0, HelpKeyword = HelpId.GeneralOptionsPage)]
  public class DotPeekEnvironmentPage : AEmptyOptionsPage
  {
    private const string Pid = "Environment";
  }
}
