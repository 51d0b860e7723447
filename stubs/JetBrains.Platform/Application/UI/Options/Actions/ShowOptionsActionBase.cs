// Stand-in for the platform's base of the action that opens the options dialog; the dialog is WPF, which this stand-in does not show.
using JetBrains.Application.DataContext;
using JetBrains.Application.UI.ActionsRevised.Menu;

namespace JetBrains.Application.UI.Options.Actions
{
  public abstract class ShowOptionsActionBase : IExecutableAction
  {
    public bool Update(IDataContext context, ActionPresentation presentation, DelegateUpdate nextUpdate) => true;

    public void Execute(IDataContext context, DelegateExecute nextExecute) { }
  }
}
