// Stand-in for the platform's filter of catalogue classes.
using System;

namespace JetBrains.Application.Catalogs.Filtering
{
  public interface ICatalogFilter
  {
    bool Accepts(Type type);
  }
}
