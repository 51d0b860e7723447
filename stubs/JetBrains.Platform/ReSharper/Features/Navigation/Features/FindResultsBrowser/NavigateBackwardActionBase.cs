// Stand-in for the platform's navigate-backward action base: goes back to the place gone to before the current one, among the places that the
// solution's navigation manager keeps.
using JetBrains.Application.DataContext;
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.ProjectModel.DataContext;
using JetBrains.ReSharper.Feature.Services.Navigation;

namespace JetBrains.ReSharper.Features.Navigation.Features.FindResultsBrowser
{
  public abstract class NavigateBackwardActionBase : IExecutableAction
  {
    public bool Update(IDataContext context, ActionPresentation presentation, DelegateUpdate nextUpdate)
      => context.GetData(ProjectModelDataConstants.SOLUTION)?.GetComponent<NavigationManager>().CanNavigateBackward == true;

    public void Execute(IDataContext context, DelegateExecute nextExecute)
      => context.GetData(ProjectModelDataConstants.SOLUTION)?.GetComponent<NavigationManager>().NavigateBackward(NavigationOptions.FromDataContext(context, "NavigateBackward"));
  }
}
