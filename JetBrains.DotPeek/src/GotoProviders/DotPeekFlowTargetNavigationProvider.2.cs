/*
 * Handles flow-target navigation in its own way. The target tree node opens at its navigation
 * range in the project file taken from the data context, in a new tab, with the main window as
 * popup context.
 */
using JetBrains.Application;
using JetBrains.Application.DataContext;
using JetBrains.Application.UI.PopupLayout;
using JetBrains.IDE;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.DataContext;
using JetBrains.ProjectModel.Model2.Assemblies.Interfaces;
using JetBrains.ReSharper.Feature.Services.Navigation.ContextNavigation;
using JetBrains.ReSharper.Feature.Services.Navigation.NavigationExtensions;
using JetBrains.ReSharper.Features.Navigation.Features.NavigateFromHere.FlowTarget;
using JetBrains.ReSharper.Psi;
using JetBrains.ReSharper.Psi.Tree;

namespace JetBrains.DotPeek.GotoProviders
{
  [ContextNavigationProvider]
  public class DotPeekFlowTargetNavigationProvider : FlowTargetNavigationProvider
  {
    /// <summary>
    /// Supplies the popup window context for every navigation made by this provider.
    /// </summary>
    private readonly IMainWindowPopupWindowContext myMainWindowPopupWindowContext;

    public DotPeekFlowTargetNavigationProvider(IFeaturePartsContainer manager, IMainWindowPopupWindowContext mainWindowPopupWindowContext) : base(manager)
    {
      myMainWindowPopupWindowContext = mainWindowPopupWindowContext;
    }

    protected override void NavigateToTreeNode(ITreeNode element, bool activate, IDataContext dataContext)
    {
      IProjectFile projectFile = dataContext.GetData(ProjectModelDataConstants.PROJECT_MODEL_ELEMENT) as IProjectFile;
      // Without a project file in the data context there is nothing to open, so the call returns
      // without navigating.
      if (projectFile == null)
        return;
      PopupWindowContextSource source = myMainWindowPopupWindowContext.Source;
      // The text range and target framework come from the node and its PSI module. ForceNewTab
      // always requests a separate tab, and the activate flag is passed through unchanged.
      new ProjectFileTextRange(projectFile, element.GetNavigationRange().TextRange, element.GetPsiModule().TargetFrameworkId).Navigate(source, activate, TabOptions.ForceNewTab);
    }
  }
}
