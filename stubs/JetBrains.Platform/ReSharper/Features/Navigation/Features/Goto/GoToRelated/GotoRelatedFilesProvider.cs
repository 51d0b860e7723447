// Stand-in for the platform's "Related Files" item of the navigate-from-here menu.
using System.Collections.Generic;
using JetBrains.Annotations;
using JetBrains.Application.DataContext;
using JetBrains.Application.Threading;
using JetBrains.Application.UI.Components;
using JetBrains.DataFlow;
using JetBrains.ProjectModel;
using JetBrains.ReSharper.Feature.Services.Navigation.ContextNavigation;
using JetBrains.ReSharper.Features.Navigation.Core.Navigation.GoToRelated;
using JetBrains.UI.PopupMenu;

namespace JetBrains.ReSharper.Features.Navigation.Features.Goto.GoToRelated
{
  /// <summary>
  /// The constructor ignores every argument; derived providers supply the navigation items for a
  /// data context through CreateWorkflow.
  /// </summary>
  public abstract class GotoRelatedFilesProvider
  {
    protected GotoRelatedFilesProvider([NotNull] Lifetime lifetime, [NotNull] IShellLocks shellLocks, [NotNull] RelatedFilesManager relatedFilesManager, [NotNull] JetPopupMenus jetPopupMenus,
      [NotNull] ProjectModelElementPresentationService projectModelElementPresentationService, [NotNull] IUIApplication environment) { }

    [NotNull] public abstract IEnumerable<ContextNavigation> CreateWorkflow([NotNull] IDataContext dataContext);
  }
}
