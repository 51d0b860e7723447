// Stand-in for the platform's catalogue filter that keeps the classes carrying an attribute.
using System;

namespace JetBrains.Application.Catalogs.Filtering
{
  public class CatalogAttributeFilter<TAttribute> : ICatalogFilter where TAttribute : Attribute
  {
    public bool Accepts(Type type) => type.IsDefined(typeof(TAttribute), false);
  }
}
