/*
 * Builds a separate component container from the catalogue parts marked with
 * DotPeekApplicableProviderAttribute. Callers use it to fetch those components of a given type
 * that pass a predicate. The container lives as long as the given lifetime and is chained to the
 * parent container, so its parts can also get their dependencies from there.
 */
using System;
using System.Collections.Generic;
using JetBrains.Application.Components;
using JetBrains.Application.Parts;
using JetBrains.DataFlow;
using JetBrains.DotPeek.AssemblyExplorer;
using JetBrains.DotPeek.AssemblyExplorer.Content;
using JetBrains.DotPeek.ExplorerNodesModel.Locators;
using JetBrains.DotPeek.ExplorerNodesModel.NodeProviders;
using JetBrains.DotPeek.ExplorerNodesModel.Nodes;
using System.Linq;
using JetBrains.ProjectModel;

namespace JetBrains.DotPeek.ComponentModel.JetBrains.ReSharper.Feature.Services
{
  [SolutionComponent]
  public class DotPeekApplicableProvidersContainer
  {
    private readonly ComponentContainer myContainer;


    public DotPeekApplicableProvidersContainer(Lifetime lifetime, IPartsCatalogueSet catalogueSet, IComponentContainer parentContainer)
    {
      // The container is named "DotPeekProviders" and takes every part in the catalogue set that
      // carries the attribute. It is chained to the parent before Compose, so dependencies this
      // container lacks are looked up in the parent.
      myContainer = new CatalogueComponentContainer<DotPeekApplicableProviderAttribute>(lifetime, "DotPeekProviders", catalogueSet, PartsSelector.All).ChainTo(parentContainer).Compose();
    }


    public IEnumerable<T> GetProviders<T>(Func<T, bool> isApplicable) where T : class
    {
      // Where is deferred, so isApplicable runs again each time the returned sequence is
      // enumerated.
      return myContainer.GetComponents<T>().Where(isApplicable);
    }

  }
}
