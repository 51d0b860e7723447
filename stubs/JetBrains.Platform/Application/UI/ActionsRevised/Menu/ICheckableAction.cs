// Stand-in for the platform's checkable action: Update tells whether it can run and whether it is checked, Execute runs it.
using JetBrains.Application.DataContext;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;

namespace JetBrains.Application.UI.ActionsRevised.Menu
{
  public interface ICheckableAction : IAction
  {
    bool Update(IDataContext context, CheckedActionPresentation presentation);

    void Execute(IDataContext context);
  }
}
