/*
 * For the constructor's lifetime, registers a data rule that answers search-domain-context
 * requests with a LibrariesSearchDomainContext built from the requesting data context. That object
 * reads the solution, and also the selected element when it is a project file. The default domain
 * is the solution's loaded libraries. The selectable variants are the loaded libraries, unless
 * sourcesOnly is set, and the current file when known. Without a solution, both methods defer to
 * EmptySearchDomainContext.
 */
using System.Collections.Generic;
using JetBrains.Application;
using JetBrains.Application.Components;
using JetBrains.Application.DataContext;
using JetBrains.Application.Parts;
using JetBrains.Application.UI.Actions.ActionManager;
using JetBrains.DotPeek.Resources;
using JetBrains.Lifetimes;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.DataContext;
using JetBrains.ReSharper.Feature.Services.Navigation;
using JetBrains.ReSharper.Feature.Services.Navigation.ContextNavigation;
using JetBrains.ReSharper.Psi.Search;

namespace JetBrains.DotPeek.ReSharper
{
  // ReSharper disable once UnusedType.Global
  [ShellComponent(Instantiation.DemandAnyThreadSafe)]
  public class DotPeekSearchDomainContext
  {
    public DotPeekSearchDomainContext(Lifetime lifetime, ActionManager actionManager, SearchDomainFactory searchDomainFactory)
    {
      // The rule is registered under this class's name and tied to the given lifetime.
      actionManager.DataContexts.RegisterDataRule(lifetime,
        GetType().Name,
        SearchDomainContextUtil.SearchDomainContextDataConstant,
        context => new LibrariesSearchDomainContext(context, searchDomainFactory));
    }

    private class LibrariesSearchDomainContext : ISearchDomainContext
    {
      private readonly SearchDomainFactory mySearchDomainFactory;
      private readonly ISolution mySolution;
      private readonly IProjectFile myProjectFile;

      public LibrariesSearchDomainContext(IDataContext context, SearchDomainFactory searchDomainFactory)
      {
        mySearchDomainFactory = searchDomainFactory;
        // Solution and file are captured once at construction; an element that is not an
        // IProjectFile leaves myProjectFile null.
        mySolution = context.GetData(ProjectModelDataConstants.SOLUTION);
        myProjectFile = context.GetData(ProjectModelDataConstants.PROJECT_MODEL_ELEMENT) as IProjectFile;
      }

      public NamedSearchDomain GetDefaultDomain(bool sourcesOnly = false)
      {
        // A context without a solution gets the empty context's answer instead of a libraries
        // domain.
        if (mySolution == null)
          return EmptySearchDomainContext.Instance.GetDefaultDomain(sourcesOnly);
        return new NamedSearchDomain(
          mySearchDomainFactory.CreateLibrariesDomain(mySolution),
          Strings.LoadedAssemblies_Text);
      }

      public NamedSearchDomain[] GetUserSelectableVariants(bool sourcesOnly = false)
      {
        if (mySolution == null)
          return EmptySearchDomainContext.Instance.GetUserSelectableVariants(sourcesOnly);
        var domains = new List<NamedSearchDomain>();
        // Example: with sourcesOnly true and a project file the result has one entry, the current
        // file; with no project file it is an empty array.
        if (!sourcesOnly)
        {
          domains.Add(new NamedSearchDomain(
            mySearchDomainFactory.CreateLibrariesDomain(mySolution),
            Strings.LoadedAssemblies_Text));
        }

        if (myProjectFile != null)
        {
          domains.Add(new NamedSearchDomain(
            mySearchDomainFactory.CreateSearchDomain(myProjectFile),
            Strings.CurrentFile_Text));
        }

        return domains.ToArray();
      }
    }
  }
}
