/*
 * Provides the root action definitions used for action dependence. The roots are the main menu
 * group and the editor context menu group.
 */
namespace JetBrains.DotPeek.GotoAction
{
  using System.Collections.Generic;
  using JetBrains.Application;
  using JetBrains.Application.Environment.RunsProducts;
  using JetBrains.Application.Parts;
  using JetBrains.Application.UI.Actions.ActionManager;
  using JetBrains.ReSharper.Feature.Services.Util;
  using JetBrains.DotPeek.Actions;

  [ShellComponent(Instantiation.ContainerAsyncAnyThreadSafe)]
  public class DotPeekActionDependenceHelper : PsiActionDependenceHelper
  {
    public DotPeekActionDependenceHelper(IActionManager actionManager, ProductConfigurations configuration)
      : base(actionManager, configuration)
    {
    }

    /// <summary>
    /// Yields exactly two roots in this order, looking each one up in the action manager's
    /// definitions on every enumeration.
    /// </summary>
    protected override IEnumerable<IActionDefWithId> GetRootDefs()
    {
      yield return myActionManager.Defs.GetActionDef<DotPeekMainMenuActionGroup>();
      yield return myActionManager.Defs.GetActionDef<DotPeekEditorContextMenuActionGroup>();
    }
  }
}
