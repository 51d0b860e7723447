/*
 * Declares the backward navigation action with its icon and shortcuts; all of its behaviour comes
 * from NavigateBackwardActionBase, and the same three shortcuts apply under both keymap schemes.
 */
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.Icons.CommonThemedIcons;
using JetBrains.ReSharper.Features.Navigation.Features.FindResultsBrowser;

namespace JetBrains.DotPeek.Actions
{
  [Action("Navigate Backward", Icon = typeof (CommonThemedIcons.Backward),
    IdeaShortcuts = new[] {"Alt+Left", "Control+Subtract", "Control+OemMinus"},
    VsShortcuts = new[] {"Alt+Left", "Control+Subtract", "Control+OemMinus"})]
  public class DotPeekNavigateBackwardAction : NavigateBackwardActionBase
  {
  }
}
