// Stand-in for the platform's action that runs the item of one navigate-from-here provider (the shell's part).
using System.Linq;
using JetBrains.Application.DataContext;
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.ReSharper.Feature.Services.Navigation.ContextNavigation;

namespace JetBrains.ReSharper.Features.Finding.NavigateFromHere
{
  public abstract class ContextNavigationActionBase<TProvider> : IExecutableAction where TProvider : class, INavigateFromHereProvider
  {
    public bool Update(IDataContext context, ActionPresentation presentation, DelegateUpdate nextUpdate)
      => context.GetComponent<TProvider>().CreateWorkflow(context).Any();

    public void Execute(IDataContext context, DelegateExecute nextExecute)
    {
      var navigation = context.GetComponent<TProvider>().CreateWorkflow(context).FirstOrDefault();
      navigation?.Execute();
    }
  }
}
