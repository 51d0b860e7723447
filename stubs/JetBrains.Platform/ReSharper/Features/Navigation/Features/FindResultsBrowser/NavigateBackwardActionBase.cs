// Stand-in for the platform's navigate-backward action base; the stand-in keeps no navigation history, so there is nowhere to go.
using JetBrains.Application.DataContext;
using JetBrains.Application.UI.ActionsRevised.Menu;

namespace JetBrains.ReSharper.Features.Navigation.Features.FindResultsBrowser
{
  public abstract class NavigateBackwardActionBase : IExecutableAction
  {
    public bool Update(IDataContext context, ActionPresentation presentation, DelegateUpdate nextUpdate) => false;

    public void Execute(IDataContext context, DelegateExecute nextExecute) { }
  }
}
