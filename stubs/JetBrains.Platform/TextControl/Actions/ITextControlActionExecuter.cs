// Stand-in for the platform's executer of the text-control actions: it decides their availability and runs them.
using JetBrains.Application.DataContext;
using JetBrains.Application.UI.ActionsRevised.Menu;

namespace JetBrains.TextControl.Actions
{
  public interface ITextControlActionExecuter
  {
    bool Update(TextControlActionBase textControlAction, IDataContext context, ActionPresentation presentation, DelegateUpdate nextUpdate);

    void Execute(TextControlActionBase textControlAction, IDataContext context, DelegateExecute nextExecute);
  }
}
