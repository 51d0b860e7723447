/*
 * Opens a document window for an assembly file that shows its property pages as a tree. Page
 * implementations come in as injected components, and each one's class carries an
 * AssemblyPropertyPageAttribute whose ID, ParentId and SortingKey place it in the tree.
 * MakeDescriptors turns these pages into AssemblyPropertyPageDescriptor nodes and links each child
 * into its parent's sorted child list. When the window opens, the root descriptors fill the
 * category tree. Selecting a node builds that page's control on first use and shows it in the
 * content placeholder. The page controls and the selection handler last only as long as the
 * window's lifetime.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.Application.Parts;
using JetBrains.Application.Threading;
using JetBrains.Extension;
using JetBrains.DataFlow;
using JetBrains.Metadata.Reader.API;
using JetBrains.ProjectModel;
using JetBrains.Standalone.Ide.Editors;
using JetBrains.UI.Controls.TreeListView;
using JetBrains.UI.CrossFramework;
using JetBrains.Util;
using JetBrains.Util.Collections;
#pragma warning disable 612

namespace JetBrains.DotPeek.AssemblyProperties
{
	[SolutionComponent(Instantiation.ContainerAsyncPrimaryThread)]
	public class AssemblyPropertiesManager
	{
		readonly Lifetime myLifetime;
		readonly StandaloneEditorManager myStandaloneEditorManager;
		readonly IEnumerable<IAssemblyPropertyPage> myPages;
		readonly IShellLocks myShellLocks;

		public AssemblyPropertiesManager(Lifetime lifetime, StandaloneEditorManager standaloneEditorManager, IEnumerable<IAssemblyPropertyPage> pages, IShellLocks shellLocks)
		{
			myLifetime = lifetime;
			myStandaloneEditorManager = standaloneEditorManager;
			myPages = pages;
			myShellLocks = shellLocks;
		}

		/// <summary>
		/// Does nothing for a null or empty location, or for a file that does not exist. The
		/// location's string form is used both as the window id suffix and as an argument to the
		/// window.
		/// </summary>
		public void OpenAssemblyProperties(IAssemblyLocation location)
		{
#pragma warning disable 612
			if (location.IsNullOrEmpty() || !location.Exists())
				return;

			var name = location.Name;

			var uuid = location.ToString();
			myStandaloneEditorManager.OpenCustomDocumentWindow(myLifetime, "properties:" + uuid, name, uuid, true, framedDocumentWindow =>
			{
				var lt = framedDocumentWindow.Lifetime;
				// Descriptors are rebuilt for each window. Only the roots are bound, and children
				// are reached through the Children binding. With the shown pages the roots are DOS
				// (1.0), NT (2), CLI (6.0) and Metadata (7.0) headers.
				var allPages = MakeDescriptors(myPages.ToArray());
				var rootPages = allPages.Where(d => d.Parent == null).OrderBy(x => x.SortingKey).ToArray();

				var control = new AssemblyPropertiesControl();

				var categoryTree = control.PagesTree;
				categoryTree.ItemsSource = rootPages;
				categoryTree.IsHeaderVisible = false;
				categoryTree.AllowMultiselect = false;
				categoryTree.Columns.Add(new TreeListViewColumn
				{
					DisplayMemberBinding = new System.Windows.Data.Binding { Path = new System.Windows.PropertyPath(@"Caption") }
				});
				categoryTree.ChildrenBinding = new System.Windows.Data.Binding { Path = new System.Windows.PropertyPath(@"Children") };


				// This cache holds one control per page ID for this window. Selecting a page again
				// reuses its control instead of reading the file a second time.
				var pageControls = new Dictionary<string, System.Windows.UIElement>(StringComparer.Ordinal);
				System.Windows.RoutedEventHandler selectionChanged = (d, e) =>
				{
					var descriptor = categoryTree.SelectedItem as AssemblyPropertyPageDescriptor;
					if (descriptor == null)
					{
						control.PageContentPlaceholder.Content = null;
						return;
					}

					// The page content is built under a read lock. The queued work is tied to the
					// window lifetime, so it is dropped once the window closes.
					myShellLocks.ExecuteOrQueueReadLock(lt, "UpdateAssemblyPropertiesContent", () =>
					{
						var page = (EitherControl)pageControls.GetOrCreateValue(descriptor.ID, () => (System.Windows.UIElement)descriptor.Page.CreatePresentation(lt, location));

						control.PageContentPlaceholder.Content = page?.Element;
					});
				};

				// The handler is subscribed now and removed when the window lifetime ends.
				lt.AddBracket(() => categoryTree.SelectionChanged += selectionChanged, () => categoryTree.SelectionChanged -= selectionChanged);

#pragma warning restore 612
				// Delay to allow TreeListView to build the tree from ItemsSource
				myShellLocks.ReentrancyGuard.Queue("SelectDefaultItem", () => categoryTree.Select(rootPages.Take(1)));

				return control;
			});
#pragma warning restore 612
		}

		/// <summary>
		/// The same for an assembly file given by its path.
		/// </summary>
		public void OpenAssemblyProperties(FileSystemPath peFileLocation)
		{
			OpenAssemblyProperties(peFileLocation.ToAssemblyLocation());
		}

		/// <summary>
		/// Returns the memoized descriptor for a page. A parent is created, through recursion,
		/// before its child. Because the descriptor is stored only after it is built and attached,
		/// each child is added to its parent exactly once.
		/// </summary>
		AssemblyPropertyPageDescriptor MakeDescriptor(IAssemblyPropertyPage page, Dictionary<string, AssemblyPropertyPageDescriptor> existingDescriptors, HashSet<string> recursionIds, Dictionary<string, IAssemblyPropertyPage> allPages)
		{
#pragma warning disable 612
			var attribute = page.GetType().GetCustomAttributeNoInherit<AssemblyPropertyPageAttribute>();

			var existing = existingDescriptors.TryGetValue(attribute.ID);
			if (existing != null)
				return existing;

			AssemblyPropertyPageDescriptor parent;
			if (attribute.ParentId != null)
			{
				var parentPage = allPages.TryGetValue(attribute.ParentId);
				parent = Lifetime.Using(lt =>
				{
					recursionIds.Add(lt, attribute.ID);
					return MakeDescriptor(parentPage, existingDescriptors, recursionIds, allPages);
				});
			}
			else
				parent = null;

			var descriptor = new AssemblyPropertyPageDescriptor(page, parent);
			parent?.AddChild(descriptor);

			// Stored under its own ID, so a later page that names this one as its parent, or a
			// later visit to it in the outer loop, gets this same instance.
			existingDescriptors[descriptor.ID] = descriptor;
#pragma warning restore 612

			return descriptor;
		}

		/// <summary>
		/// First maps every page by attribute ID, then builds the descriptors in input order with a
		/// shared memo. The result has one descriptor per page and keeps the order of the input
		/// array.
		/// </summary>
		AssemblyPropertyPageDescriptor[] MakeDescriptors(IAssemblyPropertyPage[] pages)
		{
#pragma warning disable 612
			var pagesMap = new Dictionary<string, IAssemblyPropertyPage>(StringComparer.Ordinal);
			foreach (var page in pages)
			{
				var attribute = page.GetType().GetCustomAttributeNoInherit<AssemblyPropertyPageAttribute>();
				// Duplicate IDs are reported through Assertion.Fail.
				if (pagesMap.ContainsKey(attribute.ID))
					Assertion.Fail("Duplicate assembly property page IDs: {0}", attribute.ID);
				pagesMap.Add(attribute.ID, page);
			}

			var existingDescriptors = new Dictionary<string, AssemblyPropertyPageDescriptor>(StringComparer.Ordinal);
			var recusionIds = new HashSet<string>(StringComparer.Ordinal);
			return pages.Select(p => MakeDescriptor(p, existingDescriptors, recusionIds, pagesMap)).ToArray();
#pragma warning restore 612
		}
	}

	/// <summary>
	/// Marks a page class as a solution component and describes its place in the tree. It defaults
	/// to on-demand instantiation on any thread.
	/// </summary>
	[MeansImplicitUse]
	[BaseTypeRequired(typeof(IAssemblyPropertyPage))]
	[AttributeUsage(AttributeTargets.Class)]
	public class AssemblyPropertyPageAttribute : SolutionComponentAttribute
	{
		readonly string myCaption;
		readonly string myID;
		readonly double mySortingKey;

		public AssemblyPropertyPageAttribute([NotNull] string id, double sortingKey, [NotNull] string caption, [Optional] int dummy, 
#pragma warning disable 612
			Instantiation instantiation = Instantiation.DemandAnyThread)
			: base(instantiation)
#pragma warning restore 612
		{
#pragma warning disable 612
			if (id == null) throw new ArgumentNullException(nameof(id));
			if (caption == null) throw new ArgumentNullException(nameof(caption));
#pragma warning restore 612

			myID = id;
			mySortingKey = sortingKey;
			myCaption = caption;
		}

		/// <summary>
		/// A null ParentId makes the page a root. Otherwise the value must be another page's ID.
		/// </summary>
		public string ParentId { get; set; }

		public string ID => myID;
		public string Caption => myCaption;
		public double SortingKey => mySortingKey;
		public string Icon { get; set; }
	}

	/// <summary>
	/// A tree node that wraps one page. It reads the page's attribute from the page's concrete type
	/// without inheritance, so that class itself must carry the attribute.
	/// </summary>
	public class AssemblyPropertyPageDescriptor
	{
		readonly AssemblyPropertyPageAttribute myAttribute;
		readonly OrderedCollection<AssemblyPropertyPageDescriptor> myChildren;
		readonly IAssemblyPropertyPage myPage;
		readonly AssemblyPropertyPageDescriptor myParent;

		public AssemblyPropertyPageDescriptor([NotNull] IAssemblyPropertyPage page, [CanBeNull] AssemblyPropertyPageDescriptor parent)
		{
			myPage = page ?? throw new ArgumentNullException(nameof(page));
			myParent = parent;
			myAttribute = page.GetType().GetCustomAttributeNoInherit<AssemblyPropertyPageAttribute>();
			// Children stay ordered by SortingKey whatever order they are added in. For example,
			// under NT headers the File header (3.0) comes before the Optional header (4).
			myChildren = new OrderedCollection<AssemblyPropertyPageDescriptor>((x, y) => x.myAttribute.SortingKey.CompareTo(y.myAttribute.SortingKey));
		}

		[NotNull]
		public string ID => myAttribute.ID;
		[NotNull]
		public string Caption => myAttribute.Caption;
		public double SortingKey => myAttribute.SortingKey;
		
		[CanBeNull]
		public System.Drawing.Image Icon => null;
		/// <summary>
		/// A new list is built on every read, so changes to it do not reach the descriptor.
		/// </summary>
		public System.Collections.Generic.IList<AssemblyPropertyPageDescriptor> Children => myChildren.ToList();

		public AssemblyPropertyPageDescriptor Parent => myParent;
		[NotNull]
		public IAssemblyPropertyPage Page => myPage;

		internal void AddChild([NotNull] AssemblyPropertyPageDescriptor child)
		{
			if (child == null) throw new ArgumentNullException(nameof(child));
			myChildren.Add(child);
		}
	}
}
