// Stand-in for the platform's executable action: Update tells whether it can run here, Execute runs it.
using JetBrains.Application.DataContext;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;

namespace JetBrains.Application.UI.ActionsRevised.Menu
{
  public interface IExecutableAction : IAction
  {
    bool Update(IDataContext context, ActionPresentation presentation, DelegateUpdate nextUpdate);

    void Execute(IDataContext context, DelegateExecute nextExecute);
  }
}
