// Stand-in for the platform's "Locate in Solution Explorer" item of the navigate-from-here menu.
using System.Collections.Generic;
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.Application.DataContext;
using JetBrains.ReSharper.Feature.Services.Navigation.ContextNavigation;

namespace JetBrains.ReSharper.Features.Finding.LocateIn
{
  public abstract class LocateInSolutionExplorerProvider
  {
    protected LocateInSolutionExplorerProvider([NotNull] IFeaturePartsContainer manager) { }

    [NotNull] public abstract IEnumerable<ContextNavigation> CreateWorkflow([NotNull] IDataContext dataContext);
  }
}
