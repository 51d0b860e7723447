/*
 * Turns off go-to-related-files navigation. The constructor only forwards its services to the base
 * provider, and CreateWorkflow returns an empty list for any data context, so this provider offers
 * no navigation entries.
 */
using System.Collections.Generic;
using JetBrains.Application.Packaging;
using JetBrains.Application.Threading;
using JetBrains.Application.UI.Controls.GotoByName;
using JetBrains.Application.UI.Controls.JetPopupMenu;
using JetBrains.ReSharper.Feature.Services.Intentions;
using JetBrains.ReSharper.Feature.Services.Lookup;
using JetBrains.ReSharper.Feature.Services.Navigation.ContextNavigation;
using JetBrains.ReSharper.Features.Navigation.Core.Navigation.GoToRelated;
using JetBrains.ReSharper.Features.Navigation.Features.Goto.GoToRelated;
using JetBrains.Application.DataContext;
using JetBrains.Application.UI.Components;
using JetBrains.Lifetimes;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.Model2.Assemblies.Interfaces;
using JetBrains.ReSharper.ExternalSources.DecompiledFiles.GoToRelated;
using JetBrains.ReSharper.Resources.Shell;
using JetBrains.Util;

namespace JetBrains.DotPeek.GotoProviders
{
  [ContextNavigationProvider]
  public class DotPeekGotoRelatedFilesProvider : GotoRelatedFilesProvider
  {
    /// <summary>
    /// All dependencies go unchanged to the base constructor; none are stored here.
    /// </summary>
    public DotPeekGotoRelatedFilesProvider(Lifetime lifetime, IShellLocks shellLocks, RelatedFilesManager relatedFilesManager, JetPopupMenus jetPopupMenus, ProjectModelElementPresentationService projectModelElementPresentationService, IUIApplication environment)
      : base(lifetime, shellLocks, relatedFilesManager, jetPopupMenus, projectModelElementPresentationService, environment)
    {
    }

    public override IEnumerable<ContextNavigation> CreateWorkflow(IDataContext dataContext)
    {
      // The data context is not inspected; a shared empty list instance is returned instead of a
      // new one.
      return EmptyList<ContextNavigation>.InstanceList;
    }
  }
}
