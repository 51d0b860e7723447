// Stand-in for the platform's context search of the inheritors of the element at hand.
using JetBrains.Annotations;
using JetBrains.Application.DataContext;
using JetBrains.ReSharper.Feature.Services.Navigation.Requests;
using JetBrains.ReSharper.Psi;

namespace JetBrains.ReSharper.Feature.Services.Navigation.ContextNavigation
{
  public abstract class InheritorsContextSearch
  {
    [CanBeNull] protected abstract SearchRequest CreateSearchRequestInternal([NotNull] IDataContext dataContext, [NotNull] DeclaredElementInstance declaredElementInstance);
  }
}
