/*
 * Builds the options page list by scanning the shell part catalog for classes marked with
 * DotPeekOptionsPageAttribute, then appending the manually added pages. GetOptionPages filters the
 * catalog by that attribute and binds each type. It skips the root page and keeps only pages that
 * IsPageInConfiguration accepts for the held product configurations. Failures are logged and never
 * thrown, so a bad part or catalog still yields a list.
 */
using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.Application.Catalogs;
using JetBrains.Application.Catalogs.Filtering;
using JetBrains.Application.Environment;
using JetBrains.Application.Environment.RunsProducts;
using JetBrains.Application.Parts;
using JetBrains.Application.UI.Options;
using JetBrains.Extension;
using JetBrains.Util.Logging;

namespace JetBrains.DotPeek.Options
{
  [ShellComponent(Instantiation.DemandAnyThread)]
  public class DotPeekOptionPagesList : OptionPagesList
  {
    /// <summary>
    /// Held so that GetOptionPages can read the catalog and product configurations each time it is
    /// called.
    /// </summary>
    [NotNull] private readonly ShellPartCatalogSet myCatalogueSet;
    [NotNull] private readonly ProductConfigurations myProductConfigurations;

    public DotPeekOptionPagesList([NotNull] ShellPartCatalogSet catalogueSet, [NotNull] ProductConfigurations productConfigurations)
      : base(catalogueSet, productConfigurations)
    {
      myCatalogueSet = catalogueSet;
      myProductConfigurations = productConfigurations;
    }

    public override ICollection<OptionsPageEntity> GetOptionPages()
    {
      var list = new List<OptionsPageEntity>();
      var filter = new CatalogAttributeFilter<DotPeekOptionsPageAttribute>();
      var catalog = myCatalogueSet.Catalog;
      try
      {
        // Any failure while filtering or enumerating falls to the outer catch, which logs it and
        // keeps whatever pages were collected before it.
        var filteredCatalog = catalog.ApplyFilter(filter);
        foreach (var catalogType in filteredCatalog.GetTypesFromAllAssemblies())
        {
          // A failure in one part is logged here and the loop goes on to the next type.
          try
          {
            var type = catalogType.Bind();
            // The root page matches the filter but is never returned as a page entry.
            if (type == typeof(JetBrains.Application.UI.Options.OptionPages.RootOptionsPage)) continue;

            var attribute = type.GetCustomAttributeByType<DotPeekOptionsPageAttribute>(false);
            if (IsPageInConfiguration(attribute, myProductConfigurations))
              list.Add(new OptionsPageEntity(type, attribute));
          }
          catch (Exception e)
          {
            Logger.LogException(new InvalidOperationException(string.Format("Error processing the potential options page part {0}.", catalogType), e));
          }
        }
      }
      catch (Exception e)
      {
        Logger.LogException(new InvalidOperationException(string.Format("Could not enumerate the part catalog {0} in search of options pages.", catalog), e));
      }
      // These pages are added after both try blocks, so they are returned even when catalog
      // enumeration fails.
      list.AddRange(myManuallyAddedPages);
      return list;
    }
  }
}
