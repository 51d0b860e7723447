// Stand-in for the platform's text-control action: its Update and Execute are the executer's.
using JetBrains.Application.DataContext;
using JetBrains.Application.UI.ActionsRevised.Menu;

namespace JetBrains.TextControl.Actions
{
  public abstract class TextControlActionBase : IExecutableAction
  {
    private readonly ITextControlActionExecuter myExecuter;

    protected TextControlActionBase(ITextControlActionExecuter executer) { myExecuter = executer; }

    public bool Update(IDataContext context, ActionPresentation presentation, DelegateUpdate nextUpdate)
      => myExecuter.Update(this, context, presentation, nextUpdate);

    public void Execute(IDataContext context, DelegateExecute nextExecute)
      => myExecuter.Execute(this, context, nextExecute);

    public override string ToString() => GetType().Name;
  }
}
