/*
 * Action group with insert style None and no entries, since its empty constructor takes no
 * parameters.
 */
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;

namespace JetBrains.DotPeek.resources
{
  [ActionGroup(ActionGroupInsertStyles.None)]
  public class DotPeekViewParameterInfoPlaceholderActionGroup : IAction
  {
    public DotPeekViewParameterInfoPlaceholderActionGroup()
    {
    }
  }
}
