/*
 * Declares the dotPeek toolbar as a named group whose constructor parameters set the button order.
 * Back and forward navigation come first, then a separator, then toggles for compiler-generated
 * code, metadata token values and the symbol server, and a closing separator. Actions such as the
 * IL-comments toggle append themselves after these items.
 */
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;
using JetBrains.DotPeek.Actions;

namespace JetBrains.DotPeek.resources
{
  [ActionGroup("DotPeek.Toolbar", ActionGroupInsertStyles.AddSeparatorsAroundGroup)]
  public class ToolbarActionGroup : IAction
  {
    public ToolbarActionGroup(
      DotPeekNavigateBackwardAction dotPeekNavigateBackwardAction,
      DotPeekNavigateForwardAction dotPeekNavigateForwardAction,

      Separator sep,
      ShowCompilerGeneratedCodeActionHandler showCompilerGeneratedCodeActionHandler,
      ShowMetadataTokenValuesActionHandler showMetadataTokenValuesActionHandler,
      SwitchSymbolServerActionHandler switchSymbolServerActionHandler,
      Separator sep1
    )
    {
    }
  }
}
