// Stand-in for the platform's list of options pages that the options dialog shows: the page classes of the catalogue.
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using JetBrains.Application.Catalogs;
using JetBrains.Application.Catalogs.Filtering;
using JetBrains.Application.Environment.RunsProducts;

namespace JetBrains.Application.UI.Options
{
  public class OptionPagesList
  {
    private readonly ShellPartCatalogSet myCatalogSet;
    private readonly ProductConfigurations myConfigurations;

    /// <summary>Pages added by code rather than found in the catalogue.</summary>
    [NotNull] protected readonly List<OptionsPageEntity> myManuallyAddedPages = new List<OptionsPageEntity>();

    public OptionPagesList([NotNull] ShellPartCatalogSet catalogSet, [NotNull] ProductConfigurations configurations)
    {
      myCatalogSet = catalogSet;
      myConfigurations = configurations;
    }

    /// <summary>The classes with an options page attribute that belong to the running configuration.</summary>
    [NotNull]
    public virtual ICollection<OptionsPageEntity> GetOptionPages()
      => myCatalogSet.Catalog.ApplyFilter(new CatalogAttributeFilter<OptionsPageAttribute>()).GetTypesFromAllAssemblies()
        .Select(t => t.Bind()).Select(t => new OptionsPageEntity(t, (OptionsPageAttribute) t.GetCustomAttributes(typeof(OptionsPageAttribute), false)[0]))
        .Where(p => IsPageInConfiguration(p.Attribute, myConfigurations)).Concat(myManuallyAddedPages).ToList();

    /// <summary>An internal page belongs to the internal mode only.</summary>
    protected static bool IsPageInConfiguration([NotNull] OptionsPageAttribute attribute, [NotNull] ProductConfigurations configurations)
      => !attribute.Internal || configurations.IsInternalMode();
  }
}
