/*
 * Declares an internal-only submenu action group labelled with the E mnemonic; its constructor is
 * empty.
 */
using JetBrains.UI.ActionsRevised;

namespace JetBrains.DotPeek.resources
{
  [ActionGroup(ActionGroupInsertStyles.Submenu, Text = "Int&ernal", Id = 7289), InternalAction]
  public class DotPeekInternalsActionGroup : IAction
  {
    public DotPeekInternalsActionGroup()
    {
    }
  }
}
