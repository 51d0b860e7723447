// Stand-in for the platform's action (older action API) that browses the reference hierarchy of the module in the context:
// it is offered when the context names a module, and makes the solution's hierarchy tree of that module, in the style the
// hierarchy manager picks (references when it picks none), which the hierarchy browser shows where WPF loads.
using JetBrains.ActionManagement;
using JetBrains.Application.DataContext;
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.DataContext;
using JetBrains.ReSharper.Features.Inspections.Hierarchies;

namespace JetBrains.ReSharper.Features.Browsing.ProjectHierarchy
{
  public abstract class BrowseProjectHierarchyAction : IActionHandler
  {
    public bool Update(IDataContext context, ActionPresentation presentation, DelegateUpdate nextUpdate)
      => context.GetData(DataConstants.SOLUTION) != null && ExtraContextCheck(context) && TryGetModule(context) != null;

    public void Execute(IDataContext context, DelegateExecute nextExecute)
    {
      var module = TryGetModule(context);
      var manager = context.GetData(DataConstants.SOLUTION)?.TryGetComponent<ProjectHierarchyManager>();
      if (module == null || manager == null) return;
      var style = manager.GetDefaultStyle(ProjectHierarchyViewStyle.References, module);
      Model = manager.CreateModel(style == ProjectHierarchyViewStyle.None ? ProjectHierarchyViewStyle.References : style, new ProjectModelElementEnvoy(module));
      if (Model != null) HierarchyBrowser.Show(context.GetData(DataConstants.SOLUTION), Model);
    }

    /// <summary>The tree last made, which the browser shows.</summary>
    public TreeModels.TreeModel Model { get; private set; }

    protected virtual bool ExtraContextCheck(IDataContext context) => true;

    /// <summary>The module the context names.</summary>
    protected virtual IModule TryGetModule(IDataContext context) => context.GetData(ProjectModelDataConstants.PROJECT_MODEL_ELEMENT) as IModule;
  }
}
