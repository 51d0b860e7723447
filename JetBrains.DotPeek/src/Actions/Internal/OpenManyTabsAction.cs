/*
 * Opens editor tabs for up to 50 type elements picked at random from the solution's assemblies.
 * Execute needs both a solution and a popup window context source in the data context; if either
 * is missing it does nothing. Each pick takes a random assembly, gets its primary PSI module,
 * gathers the namespaces that directly contain types, and chooses a random type from a random one
 * of those namespaces. The picks fill a queue that is shared with Navigate. Navigate opens one
 * element per queued read lock and then re-queues itself until the queue is empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Application.DataContext;
using JetBrains.Application.Threading;
using JetBrains.Application.UI.Actions;
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.DataContext;
using JetBrains.Application.UI.PopupLayout;
using JetBrains.DotPeek.Resources;
using JetBrains.IDE;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.DataContext;
using JetBrains.ReSharper.Feature.Services.Occurrences;
using JetBrains.ReSharper.Psi;
using JetBrains.ReSharper.Psi.Modules;

namespace JetBrains.DotPeek.Actions.Internal
{
  [Action(typeof(Strings), "OpenManyTabsActionText")]
  public class OpenManyTabsAction : IExecutableAction
  {
      public bool Update(IDataContext context, ActionPresentation presentation, DelegateUpdate nextUpdate)
      {
          return true;
      }

      public void Execute(IDataContext context, DelegateExecute nextExecute)
      {
          var solution = context.GetData<ISolution>(ProjectModelDataConstants.SOLUTION);
          if (solution == null)
              return;

          var contextSource = context.GetData<PopupWindowContextSource>(UIDataConstants.PopupWindowContextSource);
          if (contextSource == null)
              return;

          var toNavigate = new Queue<ITypeElement>();

          var random = new Random();
          // A skipped iteration is not retried, so the queue can hold fewer than 50 elements.
          for (var i = 0; i < 50; ++i)
          {
              var assembly = Choose(random, solution.GetAllAssemblies());
              // The module is looked up for the default target framework. An assembly without a
              // primary module is skipped.
              var psiModule = solution.GetComponent<IPsiModules>().GetPrimaryPsiModule(assembly, JetBrains.Util.Dotnet.TargetFrameworkIds.TargetFrameworkId.Default);
              if (psiModule == null)
                  continue;

              var scope = solution.GetComponent<JetBrains.ReSharper.Psi.Caches.ISymbolCache>().GetSymbolScope(psiModule, false, true);

              var namespaces = new List<INamespace>();
              CollectNonEmptyNamespaces(scope, scope.GlobalNamespace, namespaces);
              
              ITypeElement typeElement = null;
              
              // An assembly that yields no non-empty namespace is skipped, so Choose is never given
              // an empty list here.
              if (namespaces.Count == 0)
                  continue;
              // Every collected namespace had at least one type element in this same scope, so the
              // list passed to Choose is not empty. The loop repeats only while the chosen value
              // is null.
              while (typeElement == null)
              {
                  INamespace chosenNamespace = Choose(random, namespaces);
                  
                  typeElement = Choose(random, chosenNamespace.GetNestedTypeElements(scope).ToList());
              }

              toNavigate.Enqueue(typeElement);
          }

          // Navigation is deferred to a queued read lock instead of running inside Execute. The
          // queue is captured by the closure and drained across the chain of calls.
          solution.GetComponent<IShellLocks>().QueueReadLock("!", () => Navigate(toNavigate, contextSource));
      }

      private static void Navigate(Queue<ITypeElement> elements, PopupWindowContextSource popupWindowContextSource)
      {
          // This is the end of the self-queuing chain: once every element has been dequeued,
          // nothing more is scheduled.
          if (elements.Count == 0)
              return;

          var element = elements.Dequeue();
          var solution = element.GetSolution();
          var occurrence = new DeclaredElementOccurrence(element, OccurrenceType.Occurrence);
          // AlwaysNewTab makes each element open in a tab of its own instead of reusing an
          // existing one.
          occurrence.Navigate(solution, popupWindowContextSource, true, TabOptions.AlwaysNewTab);

          // Rather than looping, Navigate queues its next step, so each navigation runs in a
          // separate read-lock callback. The solution comes from the element just opened.
          solution.GetComponent<IShellLocks>().QueueReadLock("!", () => Navigate(elements, popupWindowContextSource));
      }

      /// <summary>
      /// Walks the namespace tree depth first. A namespace is added only if it directly holds type
      /// elements, but its children are always visited. This way a namespace that contains only
      /// other namespaces still contributes its descendants.
      /// </summary>
      private static void CollectNonEmptyNamespaces(JetBrains.ReSharper.Psi.Caches.ISymbolScope cache, INamespace ns, List<INamespace> allNamespaces)
      {
          if (ns.GetNestedTypeElements(cache).Any())
              allNamespaces.Add(ns);
          foreach (var childNamespace in ns.GetNestedNamespaces(cache))
              CollectNonEmptyNamespaces(cache, childNamespace, allNamespaces);
      }

      /// <summary>
      /// Picks the item at a random index in [0, Count). For example, with Count 3 and Next
      /// returning 2, two items are skipped and the third is returned.
      /// </summary>
      private T Choose<T>(Random random, IReadOnlyCollection<T> coll)
      {
          return coll.Skip(random.Next(coll.Count)).Take(1).First();
      }
  }
}
