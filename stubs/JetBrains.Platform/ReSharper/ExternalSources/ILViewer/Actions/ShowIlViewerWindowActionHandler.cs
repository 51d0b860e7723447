// Stand-in for the platform's "IL Viewer" action: an item of the program's menus; it shows the IL of the compiled type or member in
// the context through the solution's IL viewer model.
using JetBrains.Application.DataContext;
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;
using JetBrains.ProjectModel.DataContext;
using JetBrains.ReSharper.Psi;

namespace JetBrains.ReSharper.ExternalSources.ILViewer.Actions
{
  [Action("IL Viewer")]
  public class ShowIlViewerWindowActionHandler : IExecutableAction
  {
    public bool Update(IDataContext context, ActionPresentation presentation, DelegateUpdate nextUpdate)
      => context.GetData(ProjectModelDataConstants.SOLUTION) != null && context.GetData(Psi.DataContext.DataConstants.DECLARED_ELEMENT) is ICompiledElement;

    public void Execute(IDataContext context, DelegateExecute nextExecute)
      => context.GetData(ProjectModelDataConstants.SOLUTION).GetComponent<BaseIlViewerModel>().ShowIl((ICompiledElement) context.GetData(Psi.DataContext.DataConstants.DECLARED_ELEMENT));
  }
}
