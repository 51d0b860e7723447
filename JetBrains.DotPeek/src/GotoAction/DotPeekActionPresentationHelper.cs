/*
 * Gives the base presentation helper the main menu group as its menu root. Any definition equal to
 * myMainMenuDef is excluded, and every other definition is kept.
 */
using JetBrains.Application;
using JetBrains.Application.UI.Actions.ActionManager;
using JetBrains.Application.UI.Actions.Utils;
using JetBrains.DotPeek.Actions;

namespace JetBrains.DotPeek.GotoAction
{
  [ShellComponent]
  public class DotPeekActionPresentationHelper : ActionPresentationHelper
  {
    public DotPeekActionPresentationHelper(IActionManager actionManager)
      : base(actionManager)
    {
    }

    protected override IActionDefWithId GetMainMenuDef() => this.myActionManager.Defs.GetActionDef<DotPeekMainMenuActionGroup>();

    protected override bool ShouldBeExcluded(IActionDefWithId actionDef) => actionDef == this.myMainMenuDef;
  }
}
