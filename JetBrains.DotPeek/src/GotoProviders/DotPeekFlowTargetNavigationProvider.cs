/*
 * Overrides flow-target navigation to a tree node so that the target opens as a text range in the
 * project file taken from the data context. Popups are placed through the main-window popup
 * context captured at construction.
 */
using JetBrains.Application;
using JetBrains.Application.DataContext;
using JetBrains.Application.UI.PopupLayout;
using JetBrains.IDE;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.DataContext;
using JetBrains.ReSharper.Feature.Services.Navigation.ContextNavigation;
using JetBrains.ReSharper.Feature.Services.Navigation.NavigationExtensions;
using JetBrains.ReSharper.Features.Navigation.Features.NavigateFromHere.FlowTarget;
using JetBrains.ReSharper.Psi;
using JetBrains.ReSharper.Psi.Tree;
using JetBrains.Util;

namespace JetBrains.DotPeek.GotoProviders
{
  [ContextNavigationProvider]
  public class DotPeekFlowTargetNavigationProvider : FlowTargetNavigationProvider
  {
    private readonly IMainWindowPopupWindowContext myMainWindowPopupWindowContext;

    public DotPeekFlowTargetNavigationProvider(IFeaturePartsContainer manager,
      IMainWindowPopupWindowContext mainWindowPopupWindowContext)
      : base(manager)
    {
      myMainWindowPopupWindowContext = mainWindowPopupWindowContext;
    }

    protected override void NavigateToTreeNode(ITreeNode element, bool activate, IDataContext dataContext)
    {
      // The data context supplies the file, while the node supplies only the range and the target
      // framework. If the project-model element is absent or is not an IProjectFile, the cast
      // yields null and nothing is opened.
      var fileSystemPath = dataContext.GetData(ProjectModelDataConstants.PROJECT_MODEL_ELEMENT) as IProjectFile;
      if (fileSystemPath != null)
      {
        var source = myMainWindowPopupWindowContext.Source;
        // The range is the node's navigation range, the module's TargetFrameworkId goes with it,
        // and the tab opens with TabOptions.FreezableVeryTemp; the caller's activate flag is
        // passed through.
        new ProjectFileTextRange(fileSystemPath, element.GetNavigationRange().TextRange,
            element.GetPsiModule().TargetFrameworkId)
          .Navigate(source, activate, TabOptions.FreezableVeryTemp);
      }
    }
  }
}
