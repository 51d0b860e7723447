/*
 * Defines the toolbar through its constructor parameters, in order: backward and forward
 * navigation, and a separator. Next come the handlers for compiler-generated code, metadata token
 * values and symbol server, then a trailing separator.
 */
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;

namespace JetBrains.DotPeek.Actions
{
  public class ToolbarActionGroup : IAction
  {
    public ToolbarActionGroup(
      DotPeekNavigateBackwardAction dotPeekNavigateBackwardAction,
      DotPeekNavigateForwardAction dotPeekNavigateForwardAction, Separator sep,
      ShowCompilerGeneratedCodeActionHandler showCompilerGeneratedCodeActionHandler,
      ShowMetadataTokenValuesActionHandler showMetadataTokenValuesActionHandler,
      SwitchSymbolServerActionHandler switchSymbolServerActionHandler, Separator sep1) {}
  }
}
