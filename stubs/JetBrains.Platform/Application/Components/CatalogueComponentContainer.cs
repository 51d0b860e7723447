// Stand-in for the platform's container of the parts that carry one attribute.
using JetBrains.Annotations;
using JetBrains.Application.Parts;
using JetBrains.DataFlow;

namespace JetBrains.Application.Components
{
  public class CatalogueComponentContainer<TAttribute> : ComponentContainer where TAttribute : PartAttribute
  {
    public CatalogueComponentContainer([NotNull] Lifetime lifetime, [NotNull] string id, [NotNull] IPartsCatalogueSet catalogueSet, PartsSelector selector)
      : base(lifetime, id)
    {
      foreach (var type in catalogueSet.GetPartsWith(typeof(TAttribute)))
        Register(type);
    }
  }
}
