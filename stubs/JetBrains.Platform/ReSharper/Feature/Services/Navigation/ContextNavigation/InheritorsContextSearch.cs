// Stand-in for the platform's context search of the inheritors of the element at hand: the declared element that the context holds.
using JetBrains.Annotations;
using JetBrains.Application.DataContext;
using JetBrains.ReSharper.Feature.Services.Navigation.Requests;
using JetBrains.ReSharper.Psi;

namespace JetBrains.ReSharper.Feature.Services.Navigation.ContextNavigation
{
  public abstract class InheritorsContextSearch : IContextSearch
  {
    public virtual bool IsContextApplicable(IDataContext dataContext) => dataContext.GetData(Psi.DataContext.DataConstants.DECLARED_ELEMENT) != null;

    public SearchRequest CreateSearchRequest(IDataContext dataContext)
    {
      var element = dataContext.GetData(Psi.DataContext.DataConstants.DECLARED_ELEMENT);
      return element == null ? null : CreateSearchRequestInternal(dataContext, new DeclaredElementInstance(element));
    }

    [CanBeNull] protected abstract SearchRequest CreateSearchRequestInternal([NotNull] IDataContext dataContext, [NotNull] DeclaredElementInstance declaredElementInstance);
  }
}
