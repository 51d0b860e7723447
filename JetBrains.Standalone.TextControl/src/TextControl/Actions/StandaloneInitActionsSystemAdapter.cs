/*
 * Shell component that sets up the default text control actions from the given scheme and
 * shortcuts, with no behaviour of its own.
 */
using JetBrains.Application;
using JetBrains.TextControl.Actions.Adapters;
using JetBrains.Application.UI.ActionsRevised.Shortcuts;
using JetBrains.TextControl.Actions;

namespace JetBrains.Standalone.TextControl.TextControl.Actions
{
  [ShellComponent]
  public class StandaloneInitActionsSystemAdapter : DefaultTextControlActions
  {
    public StandaloneInitActionsSystemAdapter(TextControlActionsScheme scheme, IActionShortcuts shortcuts) : base(scheme, shortcuts)
    {
    }
  }
}
