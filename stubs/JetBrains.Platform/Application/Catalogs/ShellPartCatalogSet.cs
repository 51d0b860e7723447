// Stand-in for the platform's catalogue set of the shell: every class of the program's assemblies in the active zones.
using JetBrains.Annotations;
using JetBrains.Application.Components;

namespace JetBrains.Application.Catalogs
{
  [ShellComponent]
  public class ShellPartCatalogSet
  {
    public ShellPartCatalogSet([NotNull] PartCatalog catalog)
    {
      Catalog = new PartsCatalogue(catalog.GetClasses(typeof(object)));
    }

    [NotNull] public PartsCatalogue Catalog { get; }
  }
}
