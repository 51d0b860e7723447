/*
 * A menu action that shows the About box component taken from the shell. Update returns true
 * without changing the presentation, and Execute never calls nextExecute.
 */
#region

using JetBrains.Application;
using JetBrains.Application.DataContext;
using JetBrains.Application.StdApplicationUI.About;
using JetBrains.Application.UI.ActionSystem.Text;
using JetBrains.Application.UI.Actions;
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.ReSharper.Resources.Shell;

#endregion

namespace JetBrains.DotPeek.About
{
  [Action("&About JetBrains dotPeek…")]
  public class DotPeekAboutAction : IExecutableAction
  {
    public bool Update(IDataContext context, ActionPresentation presentation, DelegateUpdate nextUpdate)
    {
      return true;
    }

    public void Execute(IDataContext context, DelegateExecute nextExecute)
    {
      Shell.Instance.GetComponent<AboutBox>().Show();
    }
  }
}
