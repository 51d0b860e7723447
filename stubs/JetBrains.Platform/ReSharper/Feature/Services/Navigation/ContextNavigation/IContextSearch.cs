// Stand-in for the platform's search that the element of a context starts (Find Usages, Derived Symbols).
using JetBrains.Annotations;
using JetBrains.Application.DataContext;
using JetBrains.ReSharper.Feature.Services.Navigation.Requests;

namespace JetBrains.ReSharper.Feature.Services.Navigation.ContextNavigation
{
  public interface IContextSearch
  {
    bool IsContextApplicable([NotNull] IDataContext dataContext);

    /// <summary>The search of the context's element; null when the context holds none or offers no search scope.</summary>
    [CanBeNull] SearchRequest CreateSearchRequest([NotNull] IDataContext dataContext);
  }
}
