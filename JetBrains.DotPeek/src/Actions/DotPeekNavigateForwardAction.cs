/*
 * Declares the forward navigation action with the same shortcuts as backward, where Right replaces
 * Left and Shift is added to the minus keys; all of its behaviour comes from
 * NavigateForwardActionBase.
 */
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.Icons.CommonThemedIcons;
using JetBrains.ReSharper.Features.Navigation.Features.FindResultsBrowser;

namespace JetBrains.DotPeek.Actions
{
  [Action("Navigate Forward", Icon = typeof (CommonThemedIcons.Forward),
    IdeaShortcuts = new[] {"Alt+Right", "Control+Shift+Subtract", "Control+Shift+OemMinus"},
    VsShortcuts = new[] {"Alt+Right", "Control+Shift+Subtract", "Control+Shift+OemMinus"})]
  public class DotPeekNavigateForwardAction : NavigateForwardActionBase
  {
  }
}
