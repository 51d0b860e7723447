// Stand-in for the platform's catalogue entry of a class: bound to its runtime type on demand.
using System;
using JetBrains.Annotations;

namespace JetBrains.Application.Catalogs
{
  public class PartCatalogType
  {
    private readonly Type myType;

    public PartCatalogType([NotNull] Type type) { myType = type; }

    [NotNull] public Type Bind() => myType;

    public override string ToString() => myType.FullName;
  }
}
