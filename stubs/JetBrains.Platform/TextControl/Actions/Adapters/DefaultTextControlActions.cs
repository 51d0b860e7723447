// Stand-in for the platform's registration of the default text-control actions.
using JetBrains.Application.UI.ActionsRevised.Shortcuts;

namespace JetBrains.TextControl.Actions.Adapters
{
  public class DefaultTextControlActions
  {
    public DefaultTextControlActions(TextControlActionsScheme scheme, IActionShortcuts shortcuts)
    {
    }
  }
}
