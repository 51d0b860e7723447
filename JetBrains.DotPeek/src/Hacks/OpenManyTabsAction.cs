/*
 * Debug action that opens 50 random types from the solution's assemblies in editor tabs. Execute
 * fills a queue of type elements. Navigate then opens one type per queued read-lock task and
 * queues itself again, so tabs open one per task and in queue order. Choose makes each random
 * pick, and CollectNonEmptyNamespaces limits picks to namespaces that directly hold types.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Application.DataContext;
using JetBrains.Application.UI.Actions;
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.DataContext;
using JetBrains.Application.UI.PopupLayout;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.Model2.Assemblies.Interfaces;
using JetBrains.ProjectModel.DataContext;
using JetBrains.Application.Threading;
using JetBrains.ReSharper.Feature.Services.Occurrences;
using JetBrains.ReSharper.Psi;
using JetBrains.ReSharper.Psi.Caches;
using JetBrains.ReSharper.Psi.Modules;
using JetBrains.Util.Dotnet.TargetFrameworkIds;

namespace JetBrains.DotPeek.Hacks {
  [Action("Open Many Tabs")]
  public class OpenManyTabsAction : IExecutableAction {
    public bool Update(IDataContext context, ActionPresentation presentation, DelegateUpdate nextUpdate)
    {
      return true;
    }

    public void Execute(IDataContext context, DelegateExecute nextExecute)
    {
      // Without a solution or a popup context source there is nothing to navigate in, so the
      // action returns without doing anything.
      var solution = context.GetData(ProjectModelDataConstants.SOLUTION);
      if (solution == null) return;

      var popupWindowContextSource = context.GetData(UIDataConstants.PopupWindowContextSource);
      if (popupWindowContextSource == null) return;

      var elements = new Queue<ITypeElement>();
      
      var random = new Random();
      for (var i = 0; i < 50; ++i) {
        // Each of the 50 tries picks one assembly. A try whose assembly has no primary PSI module
        // for the default framework adds nothing, so the queue can end up with fewer than 50
        // types.
        var assembly = Choose(random, solution.GetAllAssemblies());
        var psiModule = solution.GetComponent<IPsiModules>().GetPrimaryPsiModule(assembly, TargetFrameworkId.Default);
        if (psiModule != null) {
          var cache = solution.GetComponent<ISymbolCache>().GetSymbolScope(psiModule, false, true);
          var allNamespaces = new List<INamespace>();
          // Only namespaces with at least one type are collected, so the type list drawn from in
          // the loop below is never empty.
          CollectNonEmptyNamespaces(cache, cache.GlobalNamespace, allNamespaces);
          if (allNamespaces.Count == 0) continue;
          ITypeElement type = null;
          while (type == null) {
            var ns = Choose(random, allNamespaces);
            var types = ns.GetNestedTypeElements(cache).ToList();
            type = Choose(random, types);
          }
          elements.Enqueue(type);
        }
      }

      var locks = solution.GetComponent<IShellLocks>();

      // The first navigation is deferred to a queued read-lock task, so Navigate always runs under
      // a read lock.
      locks.QueueReadLock("!", () => Navigate(elements, popupWindowContextSource));
    }

    private static void Navigate(Queue<ITypeElement> elements, PopupWindowContextSource popupWindowContextSource) {
      // An empty queue ends the chain; otherwise one type is opened and the next call is queued
      // behind it.
      if (elements.Count == 0) return;
      var type = elements.Dequeue();
      var solution = type.GetSolution();
      var occurrence = new DeclaredElementOccurrence(type);
      occurrence.Navigate(solution, popupWindowContextSource, true, tabOptions: JetBrains.IDE.TabOptions.SelectActiveTab);
      solution.GetComponent<IShellLocks>().QueueReadLock("!", () => Navigate(elements, popupWindowContextSource));
    }

    private static void CollectNonEmptyNamespaces(ISymbolScope cache, INamespace ns, List<INamespace> allNamespaces)
    {
      // A namespace is kept only if it directly holds types, but its nested namespaces are
      // searched either way. So a namespace holding only sub-namespaces is skipped while its
      // children are still considered.
      if (ns.GetNestedTypeElements(cache).Any())
        allNamespaces.Add(ns);

      foreach (var nestedNs in ns.GetNestedNamespaces(cache))
        CollectNonEmptyNamespaces(cache, nestedNs, allNamespaces);
    }
    
    private T Choose<T>(Random random, ICollection<T> coll)
    {
      // Skips a random count in the range [0, Count) and takes the next element. For Count 5,
      // Next(5) gives 0 to 4, so each of the five elements is equally likely.
      return coll.Skip(random.Next(coll.Count)).Take(1).First();
    }
  }
}
