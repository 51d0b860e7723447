/*
 * Opens a document window that shows an assembly file's property pages as a tree, with the
 * selected page beside it. MakeDescriptors indexes the injected pages by the ID in each page
 * type's attribute. MakeDescriptor then turns each page into a descriptor and links children to
 * parents through a shared cache, so each ID gets one descriptor. OpenAssemblyProperties builds
 * the tree from the root descriptors and creates a page's content the first time it is selected,
 * under a read lock. It caches that content for the window and selects the first root after the
 * content is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using JetBrains.Annotations;
using JetBrains.Application.Threading;
using JetBrains.Application.UI.UIAutomation;
using JetBrains.DataFlow;
using JetBrains.Extension;
using JetBrains.ProjectModel;
using JetBrains.Standalone.Ide.Editors;
using JetBrains.Standalone.TabWell.StdApplicationUI.Docking;
using JetBrains.UI.Controls.TreeListView;
using JetBrains.Util;
using JetBrains.Util.Threading.Tasks;

namespace JetBrains.DotPeek.AssemblyProperties
{
  [SolutionComponent]
  public class AssemblyPropertiesManager
  {
    private readonly Lifetime myLifetime;
    private readonly StandaloneEditorManager myStandaloneEditorManager;
    private readonly IEnumerable<IAssemblyPropertyPage> myPages;
    private readonly IShellLocks myShellLocks;

    public AssemblyPropertiesManager(
      Lifetime lifetime,
      StandaloneEditorManager standaloneEditorManager,
      IEnumerable<IAssemblyPropertyPage> pages,
      IShellLocks shellLocks)
    {
      this.myLifetime = lifetime;
      this.myStandaloneEditorManager = standaloneEditorManager;
      this.myPages = pages;
      this.myShellLocks = shellLocks;
    }

    public void OpenAssemblyProperties(FileSystemPath peFileLocation)
    {
      // Returns without opening anything when the path is null or no file exists there.
      if (!(peFileLocation != (FileSystemPath) null) || !peFileLocation.ExistsFile)
        return;
      string fullPath = peFileLocation.FullPath;
      // The "properties:" prefix plus the full path keys the window. The content callback uses the
      // window's own lifetime, which bounds the selection handler and the page controls created
      // below.
      this.myStandaloneEditorManager.OpenCustomDocumentWindow(this.myLifetime, "properties:" + fullPath, peFileLocation.Name, fullPath, true, (Func<FramedDocumentWindow, EitherControl>) (framedDocumentWindow =>
      {
        Lifetime lifetime = framedDocumentWindow.Lifetime;
        // Descriptors are rebuilt for every window, so each window has its own tree nodes and
        // child lists.
        AssemblyPropertyPageDescriptor[] descriptors = this.MakeDescriptors(this.myPages.ToArray<IAssemblyPropertyPage>());
        // Only descriptors without a parent become roots, sorted by ascending SortingKey. Children
        // appear through the Children binding. The array is built once, so the later Take(1) sees
        // the same first root.
        IEnumerable<object> rootDescriptors = descriptors.Where<AssemblyPropertyPageDescriptor>((Func<AssemblyPropertyPageDescriptor, bool>) (d => d.Parent == null)).OrderBy<AssemblyPropertyPageDescriptor, double>((Func<AssemblyPropertyPageDescriptor, double>) (x => x.SortingKey)).ToArray<AssemblyPropertyPageDescriptor>();
        AssemblyPropertiesControl control = new AssemblyPropertiesControl();
        TreeListView categoryTree = control.PagesTree;
        categoryTree.ItemsSource = (System.Collections.IEnumerable) rootDescriptors;
        categoryTree.IsHeaderVisible = false;
        categoryTree.AllowMultiselect = false;
        categoryTree.Columns.Add((GridViewColumn) new TreeListViewColumn()
        {
          DisplayMemberBinding = new Binding()
          {
            Path = new PropertyPath("Caption", new object[0])
          }
        });
        categoryTree.ChildrenBinding = new Binding()
        {
          Path = new PropertyPath("Children", new object[0])
        };
        // Per-window cache of page content keyed by descriptor ID with ordinal comparison, so
        // returning to a page reuses its control instead of creating another.
        Dictionary<string, UIElement> pageControls = new Dictionary<string, UIElement>((IEqualityComparer<string>) StringComparer.Ordinal);
        RoutedEventHandler selectionChanged = (RoutedEventHandler) ((d, e) =>
        {
          // With no selection, or a selected item that is not a descriptor, the content area is
          // emptied at once.
          if (!(categoryTree.SelectedItem is AssemblyPropertyPageDescriptor selectedItem))
          {
            control.PageContentPlaceholder.Content = (object) null;
          }
          else
          {
            // The page is created under a read lock, either immediately or queued, and tied to the
            // window's lifetime.
            this.myShellLocks.ExecuteOrQueueReadLock(lifetime, "UpdateAssemblyPropertiesContent", (Action)(() =>
            {
              // The presentation is created only on the first selection of this ID. If the stored
              // value converts to a null EitherControl, the content area is cleared instead.
              EitherControl eitherControl = (EitherControl) pageControls.GetOrCreateValue<string, System.Windows.UIElement>(selectedItem.ID, (Func<UIElement>) (() => (UIElement) selectedItem.Page.CreatePresentation(lifetime, peFileLocation)));
              control.PageContentPlaceholder.Content = (object) (eitherControl == null ? null : eitherControl.Element);
            }));
          }
        });
        // Subscribes the handler now and removes it when the window's lifetime ends, so a closed
        // window's tree no longer triggers page creation.
        lifetime.AddBracket((Action) (() => categoryTree.SelectionChanged += selectionChanged), (Action) (() => categoryTree.SelectionChanged -= selectionChanged));
        // The default selection is queued through the reentrancy guard rather than run inline.
        // With no pages, Take(1) is empty and nothing is selected.
        this.myShellLocks.ReentrancyGuard.Queue("SelectDefaultItem", (Action) (() => categoryTree.Select(rootDescriptors.Take<object>(1))));
        return (EitherControl) control;
      }));
    }

    private AssemblyPropertyPageDescriptor MakeDescriptor(
      IAssemblyPropertyPage page,
      Dictionary<string, AssemblyPropertyPageDescriptor> existingDescriptors,
      HashSet<string> recursionIds,
      Dictionary<string, IAssemblyPropertyPage> allPages)
    {
      // The attribute must be declared directly on the page type, and its ID is the key for both
      // caches.
      AssemblyPropertyPageAttribute custonPageAttribute = page.GetType().GetCustomAttributeNoInherit<AssemblyPropertyPageAttribute>();
      AssemblyPropertyPageDescriptor propertyPageDescriptor1;
      // A cached descriptor is returned when this ID was already built, for example as the parent
      // of an earlier page, so the tree never holds two nodes for one page.
      if (existingDescriptors.TryGetValue(custonPageAttribute.ID, out propertyPageDescriptor1) && propertyPageDescriptor1 != null)
        return propertyPageDescriptor1;
      AssemblyPropertyPageDescriptor propertyPageDescriptor2;
      // The parent is built first, recursively, so the child can attach to it. For pages A and B
      // where B names A as parent, visiting B builds and caches A, and visiting A later returns
      // that cached A. The child's ID stays in recursionIds only while the Using lifetime lasts.
      if (custonPageAttribute.ParentId != null)
      {
        IAssemblyPropertyPage parentPage = allPages.TryGetValue(custonPageAttribute.ParentId);
        propertyPageDescriptor2 = Lifetimes.Using((Func<Lifetime, AssemblyPropertyPageDescriptor>) (lt =>
        {
          recursionIds.Add(lt, custonPageAttribute.ID);
          return this.MakeDescriptor(parentPage, existingDescriptors, recursionIds, allPages);
        }));
      }
      else
        propertyPageDescriptor2 = (AssemblyPropertyPageDescriptor) null;
      // The child is added to its parent's list before it is cached, so each parent's Children is
      // complete once every page has been visited.
      AssemblyPropertyPageDescriptor propertyPageDescriptor3 = new AssemblyPropertyPageDescriptor(page, propertyPageDescriptor2);
      if (propertyPageDescriptor2 != null)
        propertyPageDescriptor2.AddChild(propertyPageDescriptor3);
      existingDescriptors[propertyPageDescriptor3.ID] = propertyPageDescriptor3;
      return propertyPageDescriptor3;
    }

    private AssemblyPropertyPageDescriptor[] MakeDescriptors(
      IAssemblyPropertyPage[] pages)
    {
      Dictionary<string, IAssemblyPropertyPage> pagesMap = new Dictionary<string, IAssemblyPropertyPage>((IEqualityComparer<string>) StringComparer.Ordinal);
      foreach (IAssemblyPropertyPage assemblyPropertyPage in pages)
      {
        AssemblyPropertyPageAttribute custonPageAttribute = assemblyPropertyPage.GetType().GetCustomAttributeNoInherit<AssemblyPropertyPageAttribute>();
        // Two page types that share an ID fail the assertion, and Add below throws on a duplicate
        // key.
        if (pagesMap.ContainsKey(custonPageAttribute.ID))
          Assertion.Fail("Duplicate assembly property page IDs: {0}", (object) custonPageAttribute.ID);
        pagesMap.Add(custonPageAttribute.ID, assemblyPropertyPage);
      }
      // Both sets are shared by every MakeDescriptor call in this pass, which is what lets parents
      // be reused across children.
      Dictionary<string, AssemblyPropertyPageDescriptor> existingDescriptors = new Dictionary<string, AssemblyPropertyPageDescriptor>((IEqualityComparer<string>) StringComparer.Ordinal);
      HashSet<string> recusionIds = new HashSet<string>((IEqualityComparer<string>) StringComparer.Ordinal);
      // Yields one descriptor per page in input order. Parents that were built for earlier
      // children come from the cache instead of being created again.
      return pages.Select<IAssemblyPropertyPage, AssemblyPropertyPageDescriptor>((Func<IAssemblyPropertyPage, AssemblyPropertyPageDescriptor>) (p => this.MakeDescriptor(p, existingDescriptors, recusionIds, pagesMap))).ToArray<AssemblyPropertyPageDescriptor>();
    }
  }
}
