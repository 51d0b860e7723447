/*
 * Two diagnostic pieces. The first is an action that opens up to fifty randomly chosen types, one
 * after another, in editor windows. The second is a solution component that lists every assembly
 * with its files for the external sources debug dump. The action picks all types first and stores
 * them in a queue. Navigate then opens one type for each queued read lock and queues itself again
 * until the queue is empty.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using JetBrains.Application.DataContext;
using JetBrains.Application.Infra;
using JetBrains.Application.Threading;
using JetBrains.Application.UI.Actions;
using JetBrains.Application.UI.ActionSystem.ActionsRevised.Menu;
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.DataContext;
using JetBrains.Application.UI.PopupLayout;
using JetBrains.IDE;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.DataContext;
using JetBrains.ProjectModel.Model2.Assemblies.Interfaces;
using JetBrains.ReSharper.Psi;
using JetBrains.ReSharper.Psi.Caches;
using JetBrains.ReSharper.Psi.Modules;
using JetBrains.ReSharper.Resources.Shell;
using JetBrains.Util.Dotnet.TargetFrameworkIds;

namespace JetBrains.DotPeek.Hacks
{
  [Action("Open Many Tabs")]
  public class OpenManyTabsAction : IExecutableAction
  {
    public bool Update(IDataContext context, ActionPresentation presentation, DelegateUpdate nextUpdate)
    {
      return true;
    }

    public void Execute(IDataContext context, DelegateExecute nextExecute)
    {
      var solution = context.GetData(ProjectModelDataConstants.SOLUTION);
      if (solution == null)
        return;
      var popupWindowContextSource = context.GetData(UIDataConstants.PopupWindowContextSource);
      if (popupWindowContextSource == null)
        return;

      var elements = new Queue<ITypeElement>();
      var random = new Random();
      // These are fifty attempts, not fifty types. An iteration with no PSI module or no namespace
      // holding types adds nothing, so the queue may end up shorter.
      for (var iteration = 0; iteration < 50; iteration++)
      {
        var assembly = Choose(random, solution.GetAllAssemblies());
        // Only the module for the default target framework is used, and assemblies without one are
        // skipped.
        var module = solution.GetComponent<IPsiModules>().GetPrimaryPsiModule(assembly, TargetFrameworkId.Default);
        if (module == null)
          continue;
        var symbolScope = solution.GetComponent<ISymbolCache>().GetSymbolScope(module, false, true);
        var namespaces = new List<INamespace>();
        CollectNonEmptyNamespaces(symbolScope, symbolScope.GlobalNamespace, namespaces);
        if (namespaces.Count == 0)
          continue;
        ITypeElement element = null;
        // Retries until a namespace yields a type; assemblies without any type-holding namespace
        // are skipped above.
        while (element == null)
        {
          var @namespace = Choose(random, namespaces);
          element = Choose(random, @namespace.GetNestedTypeElements(symbolScope).ToList());
        }
        elements.Enqueue(element);
      }

      var shellLocks = solution.GetComponent<IShellLocks>();
      // Navigation starts later under a queued read lock rather than inline. The same queue object
      // is handed to every following Navigate call.
      shellLocks.QueueReadLock("!", () => Navigate(elements, popupWindowContextSource));
    }

    private static void Navigate(Queue<ITypeElement> elements, PopupWindowContextSource popupWindowContextSource)
    {
      if (elements.Count == 0)
        return;
      var element = elements.Dequeue();
      var solution = element.GetSolution();
      var occurrence = new ReSharper.Feature.Services.Occurrences.DeclaredElementOccurrence(element);
      occurrence.Navigate(solution, popupWindowContextSource, true, TabOptions.Window);
      var shellLocks = solution.GetComponent<IShellLocks>();
      // Each navigation schedules the next one instead of looping, so each type is opened inside
      // its own queued read lock.
      shellLocks.QueueReadLock("!", () => Navigate(elements, popupWindowContextSource));
    }

    /// <summary>
    /// Depth-first walk that adds each namespace directly holding at least one type. A namespace
    /// holding only sub-namespaces is not added, but its children are still visited.
    /// </summary>
    private static void CollectNonEmptyNamespaces(ISymbolScope cache, INamespace ns, List<INamespace> allNamespaces)
    {
      if (ns.GetNestedTypeElements(cache).Any())
        allNamespaces.Add(ns);
      foreach (var nestedNamespace in ns.GetNestedNamespaces(cache))
        CollectNonEmptyNamespaces(cache, nestedNamespace, allNamespaces);
    }

    private T Choose<T>(Random random, ICollection<T> coll)
    {
      // Skips a random count in [0, Count) and takes the next element. For example, Count 4 can
      // skip 0 to 3 and returns the element at that index.
      return coll.Skip(random.Next(coll.Count)).Take(1).First();
    }
  }

  [SolutionComponent]
  public class AssembliesDump : IExternalSourcesDebugInfoProvider
  {
    private readonly IAssemblyCollection myAssemblyCollection;

    public AssembliesDump(IAssemblyCollection assemblyCollection)
    {
      myAssemblyCollection = assemblyCollection;
    }

    /// <summary>
    /// Writes one line per assembly with its full name and MVID, followed by one indented line per
    /// file location. Each assembly is read under its own read lock cookie, which the using block
    /// releases before the next assembly.
    /// </summary>
    public void Dump(TextWriter sw)
    {
      foreach (var assembly in myAssemblyCollection.GetAllAssemblies())
      {
        using (ReadLockCookie.Create())
        {
          sw.WriteLine("* {0} {1}", assembly.FullAssemblyName, assembly.Mvid);
          foreach (var file in assembly.GetFiles())
            sw.WriteLine("  - {0}", file.Location);
        }
      }
    }
  }
}
