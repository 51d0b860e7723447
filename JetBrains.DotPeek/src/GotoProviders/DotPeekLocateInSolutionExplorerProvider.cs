/*
 * Registers a context navigation provider that inherits the locate-in-solution-explorer provider
 * but contributes no navigations.
 */
using System.Collections.Generic;
using JetBrains.Application.DataContext;
using JetBrains.Application;
using JetBrains.ReSharper.Feature.Services.Navigation.ContextNavigation;
using JetBrains.ReSharper.Features.Finding.LocateIn;
using JetBrains.Util;
namespace JetBrains.DotPeek.GotoProviders
{
  [ContextNavigationProvider]
  public class DotPeekLocateInSolutionExplorerProvider : LocateInSolutionExplorerProvider
  {
    public DotPeekLocateInSolutionExplorerProvider(IFeaturePartsContainer manager) : base(manager)
    {
    }
    public override IEnumerable<ContextNavigation> CreateWorkflow(IDataContext dataContext)
    {
      // Returns the shared empty list for any data context, so the base workflow never runs
      // through this provider.
      return EmptyList<ContextNavigation>.InstanceList;
    }
  }
}
