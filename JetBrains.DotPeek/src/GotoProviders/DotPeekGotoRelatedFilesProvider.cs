/*
 * Subclasses the related-files context navigation provider so that it offers no navigation
 * entries. Every dependency is forwarded unchanged to the base constructor, and the workflow
 * factory ignores the data context it is given.
 */
using System.Collections.Generic;
using JetBrains.Application.DataContext;
using JetBrains.Application.Threading;
using JetBrains.Application.UI.Components;
using JetBrains.Application.UI.Controls.JetPopupMenu;
using JetBrains.DataFlow;
using JetBrains.ProjectModel;
using JetBrains.ReSharper.Feature.Services.Navigation.ContextNavigation;
using JetBrains.ReSharper.Features.Navigation.Core.Navigation.GoToRelated;
using JetBrains.ReSharper.Features.Navigation.Features.Goto.GoToRelated;
using JetBrains.UI.PopupMenu;
using JetBrains.Util;

namespace JetBrains.DotPeek.GotoProviders
{
  [ContextNavigationProvider]
  public class DotPeekGotoRelatedFilesProvider : GotoRelatedFilesProvider
  {
    public DotPeekGotoRelatedFilesProvider(Lifetime lifetime, IShellLocks shellLocks,
      RelatedFilesManager relatedFilesManager, JetPopupMenus jetPopupMenus,
      ProjectModelElementPresentationService projectModelElementPresentationService,
      IUIApplication environment)
      : base(lifetime, shellLocks, relatedFilesManager, jetPopupMenus, projectModelElementPresentationService,
        environment)
    {
    }

    public override IEnumerable<ContextNavigation> CreateWorkflow(IDataContext dataContext)
    {
      // Returns EmptyList's static instance, so no workflow is produced whatever the data context
      // holds.
      return EmptyList<ContextNavigation>.InstanceList;
    }
  }
}
