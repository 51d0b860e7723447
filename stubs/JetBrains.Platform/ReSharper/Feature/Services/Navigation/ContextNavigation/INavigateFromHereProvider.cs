// Stand-in for the platform's provider of items of the navigate-from-here menu.
using System.Collections.Generic;
using JetBrains.Annotations;
using JetBrains.Application.DataContext;

namespace JetBrains.ReSharper.Feature.Services.Navigation.ContextNavigation
{
  public interface INavigateFromHereProvider
  {
    [NotNull] IEnumerable<ContextNavigation> CreateWorkflow([NotNull] IDataContext dataContext);
  }
}
