/*
 * A shell component that joins an action's update and execute chain only to set the Forward themed
 * icon. Update writes the image, then returns the next handler's result. Execute just passes
 * control on, leaving behavior unchanged.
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
  public class NavigateForwardIconProvider : IExecutableAction
  {
    readonly JetBrains.UI.Icons.IconId myNextImage = CommonThemedIcons.Forward.Id;

    public NavigateForwardIconProvider(IActionManager actionManager) {}

    public bool Update(IDataContext context, ActionPresentation presentation, DelegateUpdate nextUpdate)
    {
      presentation.Image = myNextImage;
      return nextUpdate();
    }

    public void Execute(IDataContext context, DelegateExecute nextExecute)
    {
      nextExecute();
    }
  }
}
