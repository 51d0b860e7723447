// Stand-in for the platform's "Recent Files" action: an item of the program's menus. The files of the solution's recent-files list,
// the one opened last first, in a popup menu (where WPF loads); the one chosen opens again in the editor manager.
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using JetBrains.Application.DataContext;
using JetBrains.Application.Environment;
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;
using JetBrains.IDE;
using JetBrains.ProjectModel.DataContext;
using JetBrains.ReSharper.Feature.Services.Navigation.ContextNavigation;
using JetBrains.ReSharper.Features.Navigation.Core.RecentFiles;
using JetBrains.ReSharper.Features.Navigation.Features.NavigateFromHere;

namespace JetBrains.PsiFeatures.UIInteractive.Features.Navigation.Features.Goto
{
  [Action("Recent Files")]
  public class GotoRecentFilesAction : IExecutableAction
  {
    [NotNull]
    public IList<ContextNavigation> GetItems([NotNull] IDataContext context)
    {
      var solution = context.GetData(DataConstants.SOLUTION);
      var tracker = solution?.TryGetComponent<RecentFilesTracker>();
      if (tracker == null) return new ContextNavigation[0];
      return tracker.GetRecentFiles().Select(file => new ContextNavigation(file.Name, "", NavigationActionGroup.Normal,
        () => solution.TryGetComponent<IEditorManager>()?.OpenFile(file.Location, true, TabOptions.Default))).ToList();
    }

    public bool Update(IDataContext context, ActionPresentation presentation, DelegateUpdate nextUpdate)
      => context.GetData(DataConstants.SOLUTION)?.TryGetComponent<RecentFilesTracker>()?.Ids.Any() == true;

    public void Execute(IDataContext context, DelegateExecute nextExecute)
    {
      if (WpfHost.Loads) NavigateFromHereAction.ShowMenu(GetItems(context));
    }
  }
}
