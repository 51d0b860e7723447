// Stand-in for the platform's factory of search domains: the modules a search looks through.
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.ProjectModel;
using JetBrains.ReSharper.Psi.Modules;

namespace JetBrains.ReSharper.Psi.Search
{
  [ShellComponent]
  public class SearchDomainFactory
  {
    /// <summary>The modules of the solution's assemblies.</summary>
    [NotNull]
    public ISearchDomain CreateLibrariesDomain([NotNull] ISolution solution) => new ModulesDomain(solution.GetComponent<IPsiModules>().GetModules().ToList());

    /// <summary>The file alone: a decompiled file of the stand-in belongs to no module, so the domain holds none.</summary>
    [NotNull]
    public ISearchDomain CreateSearchDomain([NotNull] IProjectFile projectFile) => new ModulesDomain(new IPsiModule[0]);

    private class ModulesDomain : ISearchDomain
    {
      public ModulesDomain(IEnumerable<IPsiModule> modules) { Modules = modules; }
      public IEnumerable<IPsiModule> Modules { get; }
    }
  }
}
