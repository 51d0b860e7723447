// Stand-in for the platform's parts catalogue: the classes of the program's assemblies, which a filter narrows.
using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using JetBrains.Application.Catalogs.Filtering;

namespace JetBrains.Application.Catalogs
{
  public class PartsCatalogue
  {
    private readonly Type[] myTypes;

    public PartsCatalogue([NotNull] IEnumerable<Type> types) { myTypes = types.ToArray(); }

    [NotNull] public PartsCatalogue ApplyFilter([NotNull] ICatalogFilter filter) => new PartsCatalogue(myTypes.Where(filter.Accepts));

    [NotNull] public IEnumerable<PartCatalogType> GetTypesFromAllAssemblies() => myTypes.Select(t => new PartCatalogType(t));

    public override string ToString() => "Catalogue of " + myTypes.Length + " classes";
  }
}
