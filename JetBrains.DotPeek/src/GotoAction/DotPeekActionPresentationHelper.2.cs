/*
 * Shell component that adapts the base ActionPresentationHelper to this application's menu.
 * GetMainMenuDef returns the definition of MainMenuActionGroup from the action manager, and
 * ShouldBeExcluded filters out exactly that definition.
 */
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.Application.Help.ActionHelp;
using JetBrains.Application.UI.Actions.ActionManager;
using JetBrains.Application.UI.Actions.SubMenu;
using JetBrains.Application.UI.ActionsRevised;
using JetBrains.Application.UI.ActionsRevised.Loader;
using JetBrains.Application.UI.Help;
using JetBrains.Application.UI.Icons.CommonThemedIcons;
using JetBrains.Diagnostics;
using JetBrains.DotPeek.resources;
using JetBrains.Util;

namespace JetBrains.DotPeek.GotoAction
{
  [ShellComponent]
  public class DotPeekActionPresentationHelper : Application.UI.Actions.Utils.ActionPresentationHelper
  {
    public DotPeekActionPresentationHelper([NotNull] IActionManager actionManager)
      : base(actionManager)
    {
    }

    [NotNull]
    protected override IActionDefWithId GetMainMenuDef()
    {
      return myActionManager.Defs.GetActionDef<MainMenuActionGroup>();
    }

    protected override bool ShouldBeExcluded(IActionDefWithId actionDef)
    {
      // The comparison is by reference against the base class field myMainMenuDef, and every other
      // definition passes.
      return actionDef == myMainMenuDef;
    }
  }
}
