// Stand-in for the platform's action handler of the older action system: Update tells whether it can run here, Execute runs it.
using JetBrains.Application.DataContext;
using JetBrains.Application.UI.ActionsRevised.Menu;

namespace JetBrains.ActionManagement
{
  public interface IActionHandler
  {
    bool Update(IDataContext context, ActionPresentation presentation, DelegateUpdate nextUpdate);

    void Execute(IDataContext context, DelegateExecute nextExecute);
  }
}
