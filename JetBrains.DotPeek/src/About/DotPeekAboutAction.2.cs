/*
 * Menu action that opens the about box: Update returns true, so the action stays available, and
 * Execute resolves the AboutBox component from the shell and shows it.
 */
using JetBrains.Application.DataContext;
using JetBrains.Application.StdApplicationUI.About;
using JetBrains.Application.UI.Actions;
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.ReSharper.Resources.Shell;

namespace JetBrains.DotPeek.About
{
  [Action("&About Contoso dotPeek…")]
  public class DotPeekAboutAction : IExecutableAction
  {
    public bool Update(IDataContext context, ActionPresentation presentation, DelegateUpdate nextUpdate) => true;

    public void Execute(IDataContext context, DelegateExecute nextExecute)
    {
      Shell.Instance.GetComponent<AboutBox>().Show();
    }
  }
}
