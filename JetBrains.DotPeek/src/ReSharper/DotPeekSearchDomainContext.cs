/*
 * Replaces the search scopes offered to search and navigation features with scopes that fit a
 * browsing tool. At shell startup it registers a data rule that builds a new
 * LibrariesSeachDomainContext from the current data context whenever the search-domain-context
 * constant is requested. That context captures the solution and, if the selected project model
 * element is a file, that file. It offers "Loaded assemblies" as the default scope and "Current
 * file" as an extra choice.
 */
using JetBrains.Application;
using JetBrains.Application.DataContext;
using JetBrains.Application.UI.Actions;
using JetBrains.Application.UI.Actions.ActionManager;
using JetBrains.DataFlow;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.DataContext;
using JetBrains.ReSharper.Feature.Services.Navigation.ContextNavigation;
using JetBrains.Util;

namespace JetBrains.DotPeek.ReSharper
{
  [ShellComponent]
  public class DotPeekSearchDomainContext
  {
    public DotPeekSearchDomainContext(Lifetime lifetime, ActionManager actionManager, JetBrains.ReSharper.Psi.Search.SearchDomainFactory searchDomainFactory)
    {
      // The rule stays registered for the component's lifetime and runs on every request, so
      // solution and file are read from the context as it is at that moment.
      actionManager.DataContexts.RegisterDataRule(lifetime, GetType().Name, SearchDomainContextUtil.SearchDomainContextDataConstant,
        context => new LibrariesSeachDomainContext(context, searchDomainFactory));
    }

    private class LibrariesSeachDomainContext : ISearchDomainContext
    {
      private readonly JetBrains.ReSharper.Psi.Search.SearchDomainFactory mySearchDomainFactory;
      private readonly ISolution mySolution;
      private readonly IProjectFile myProjectFile;

      public LibrariesSeachDomainContext(IDataContext context,
        JetBrains.ReSharper.Psi.Search.SearchDomainFactory searchDomainFactory)
      {
        mySearchDomainFactory = searchDomainFactory;
        mySolution = context.GetData(ProjectModelDataConstants.SOLUTION);
        // The cast leaves this null when the selected element is not a file, and that hides the
        // "Current file" variant.
        myProjectFile = context.GetData(ProjectModelDataConstants.PROJECT_MODEL_ELEMENT) as IProjectFile;
      }

      public NamedSearchDomain GetDefaultDomain(bool sourcesOnly = false)
      {
        // Without a solution no library domain can be built, so the empty context's default is
        // returned.
        if (mySolution == null)
          return EmptySearchDomainContext.Instance.GetDefaultDomain(sourcesOnly);
        return new NamedSearchDomain(mySearchDomainFactory.CreateLibrariesDomain(mySolution), "Loaded &assemblies");
      }

      public NamedSearchDomain[] GetUserSelectableVariants(bool sourcesOnly = false)
      {
        if (mySolution == null)
          return EmptySearchDomainContext.Instance.GetUserSelectableVariants(sourcesOnly);
        
        var namedSearchDomainList = new FrugalLocalList<NamedSearchDomain>();
        // With sourcesOnly true, library assemblies are left out, so the list holds only the
        // current file or is empty; with sourcesOnly false and no file selected, it holds one
        // entry.
        if (!sourcesOnly)
          namedSearchDomainList.Add(new NamedSearchDomain(mySearchDomainFactory.CreateLibrariesDomain(mySolution), "Loaded &assemblies"));
        if (myProjectFile != null)
          namedSearchDomainList.Add(new NamedSearchDomain(mySearchDomainFactory.CreateSearchDomain(myProjectFile), "Current &file"));
        return namedSearchDomainList.ToArray();
      }
    }
  }
}
