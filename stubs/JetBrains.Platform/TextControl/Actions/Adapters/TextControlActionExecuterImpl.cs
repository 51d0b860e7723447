// Stand-in for the platform's default executer of the text-control actions (a subclass decides here).
using JetBrains.Application.CommandProcessing;
using JetBrains.Application.DataContext;
using JetBrains.Application.UI.ActionsRevised.Handlers;
using JetBrains.Application.UI.ActionsRevised.Menu;

namespace JetBrains.TextControl.Actions.Adapters
{
  public abstract class TextControlActionExecuterImpl : ITextControlActionExecuter
  {
    protected TextControlActionExecuterImpl(TextControlActionsScheme scheme, IActionHandlers handlers, ICommandProcessor commandProcessor)
    {
    }

    public abstract bool Update(TextControlActionBase textControlAction, IDataContext context, ActionPresentation presentation, DelegateUpdate nextUpdate);

    public abstract void Execute(TextControlActionBase textControlAction, IDataContext context, DelegateExecute nextExecute);
  }
}
