/*
 * Type hierarchy controller that checks types against the full library symbol scope, which covers
 * referenced assemblies as well as the solution's own symbols.
 */
using System.Runtime.CompilerServices;
using JetBrains.Application.Threading;
using JetBrains.ReSharper.ExternalSources.Utils;
using JetBrains.Metadata.Reader.API;
using JetBrains.ProjectModel;
using JetBrains.ReSharper.Feature.Services.ExternalSource;
using JetBrains.ReSharper.Features.Inspections.Hierarchies.Core.Hierarchies;
using JetBrains.ReSharper.Feature.Services.Occurrences;
using JetBrains.ReSharper.Feature.Services.OccurrencesBrowser;
using JetBrains.ReSharper.Psi;
using JetBrains.ReSharper.Psi.Caches;
using JetBrains.ReSharper.Psi.Files;


namespace JetBrains.DotPeek.Hierarchies.TypeHierarchy;

public class DotPeekTypeHierarchyController : TypeHierarchyController
{
  /// <summary>
  /// A scope is fetched from the solution's symbol cache on each call rather than being kept on the
  /// controller.
  /// </summary>
  protected override ISymbolScope GetCheckingCache(ITypeElement element) =>
    element.GetSolution().GetComponent<ISymbolCache>().GetSymbolScope(LibrarySymbolScope.FULL,
      true);
}
