/*
 * Supplies the root action groups that the base helper walks, with the main menu first and then
 * the syntax editor context menu. Both definitions are looked up through myActionManager each time
 * the sequence is enumerated.
 */
using System.Collections.Generic;
using JetBrains.Application;
using JetBrains.Application.UI.Actions.ActionManager;
using JetBrains.Application.UI.ActionsRevised.Loader;
using JetBrains.DotPeek.resources;
using JetBrains.ReSharper.Feature.Services.Util;

namespace JetBrains.DotPeek.GotoAction
{
  [ShellComponent]
  public class DotPeekActionDependenceHelper : ActionDependenceHelper
  {
    public DotPeekActionDependenceHelper(IActionManager actionManager)
      : base(actionManager)
    {
    }

    protected override IEnumerable<IActionDefWithId> GetRootDefs()
    {
      yield return this.myActionManager.Defs.GetActionDef<MainMenuActionGroup>();
      yield return this.myActionManager.Defs.GetActionDef<SyntaxEditorContextMenuActionGroup>();
    }
  }
}
