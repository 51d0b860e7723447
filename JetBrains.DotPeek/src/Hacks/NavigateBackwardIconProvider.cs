/*
 * A shell component that joins an action's update and execute chain only to set the Backward
 * themed icon. Update writes the image, then returns whatever the next handler reports. Execute
 * just passes control on, so the action's behavior is unchanged.
 */
using JetBrains.ActionManagement;
using JetBrains.Application;
using JetBrains.Application.UI.Actions.ActionManager;
using JetBrains.Application.DataContext;
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.Icons.CommonThemedIcons;

namespace JetBrains.DotPeek.Hacks
{
  [ShellComponent]
  public class NavigateBackwardIconProvider : IExecutableAction
  {
    readonly JetBrains.UI.Icons.IconId myPreviousImage = CommonThemedIcons.Backward.Id;

    public NavigateBackwardIconProvider(IActionManager actionManager) {}

    public bool Update(IDataContext context, ActionPresentation presentation, DelegateUpdate nextUpdate)
    {
      presentation.Image = myPreviousImage;
      return nextUpdate();
    }

    public void Execute(IDataContext context, DelegateExecute nextExecute)
    {
      nextExecute();
    }
  }
}
