/*
 * Creates and tracks the Actipro dock site for the standalone TabWell UI, builds document and tool
 * windows inside it, and reports which docked window is active. The dock site is held in a
 * lifetime-bound property. Each non-null value gets activation, deactivation and context-menu
 * handlers for as long as it stays set, and tool windows created before any dock site existed are
 * registered with it later. Every created docking window stores its framed wrapper in an attached
 * property, so the active docking window can be mapped to the active framed window. Document
 * windows need the dock site to exist already; tool windows do not.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Input;
using ActiproSoftware.Windows.Controls.Docking;
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.DataFlow;
using JetBrains.DataStructures;
using JetBrains.UI;
using JetBrains.UI.ActionSystem.ActionBar;
using JetBrains.UI.ActionSystem.Actions.CloseAll;
using JetBrains.UI.ActionsRevised.Loader;
using JetBrains.UI.ToolWindowManagement;
using JetBrains.Threading;
using JetBrains.Util;
using JetBrains.Util.Logging;
using JetBrains.Standalone.TabWell.StdApplicationUI.MainWindow;
using JetBrains.UI.CrossFramework;

namespace JetBrains.Standalone.TabWell.StdApplicationUI.Docking
{
  [ShellComponent]
  public class ActiProDockingManager : IActiProDockingManager, ITabWellDockingManager, IActiProDockSiteProvider
  {
    /// <summary>
    /// Attached property that holds, on each DockingWindow, the framed wrapper created for it;
    /// defaults to null and is read by GetFramedWindow.
    /// </summary>
    private static readonly DependencyProperty FramedWindowProperty = DependencyProperty.RegisterAttached("FramedWindow", typeof(FramedWindowBase), typeof(ActiProDockingManager), new PropertyMetadata(null));
    private readonly IThreading myThreading;
    private readonly ITabWellMainWindow myMainWindow;
    [CanBeNull] private readonly IActionBarManager myActionBarManager;
    private readonly IProperty<FramedWindowBase> myActiveWindow;
    private readonly IProperty<DockSite> myDockSite;
    private readonly IProperty<DockingWindow> myActiveDockingWindow;
    /// <summary>
    /// Tool windows created while no dock site exists; the queued registration in the constructor
    /// adds them to the dock site and then clears this list.
    /// </summary>
    private readonly IList<DockingWindow> myWindowsToRegister = new List<DockingWindow>();

    public ActiProDockingManager([NotNull] Lifetime lifetime, [NotNull] IThreading threading, [NotNull] ITabWellMainWindow mainWindow, [CanBeNull] IActionBarManager actionBarManager)
    {
      if (lifetime == null)
        throw new ArgumentNullException("lifetime");
      if (threading == null)
        throw new ArgumentNullException("threading");
      if (mainWindow == null)
        throw new ArgumentNullException("mainWindow");
      myThreading = threading;
      myMainWindow = mainWindow;
      myActionBarManager = actionBarManager;
      // Starts as null and is set by the first CreateDockSite call.
      myDockSite = new Property<DockSite>(lifetime, "ActiProDockingManager.DockSite", null);
      myActiveDockingWindow = new Property<DockingWindow>(lifetime, "ActiProDockingManager::ActiveDockingWindow");
     
      // Runs for each non-null dock site, with lifeDockSite ending when that value goes away, so
      // every subscription below is undone with it.
      myDockSite.ForEachValue_NotNull(lifetime, (lifeDockSite, dockSite) =>
        {
          // Clears the active docking window when its dock site goes away, so it never refers to a
          // window of a dock site that is gone.
          lifeDockSite.AddAction(() => myActiveDockingWindow.Value = null);
          EventHandler<DockingWindowEventArgs> activated = (sender, args) => myActiveDockingWindow.Value = args.Window;
          EventHandler<DockingWindowEventArgs> deactivated = (sender, args) =>
            {
              var activeDockingWindow = myActiveDockingWindow.Value;
              // Clears the value only if the deactivated window is the one recorded; a late
              // deactivation of window A after B was activated leaves B in place.
              if (activeDockingWindow != null && activeDockingWindow.Equals(args.Window))
                myActiveDockingWindow.Value = null;
            };
          
          lifeDockSite.AddBracket(() => dockSite.WindowActivated += activated, () => dockSite.WindowActivated -= activated);
          lifeDockSite.AddBracket(() => dockSite.WindowDeactivated += deactivated, () => dockSite.WindowDeactivated -= deactivated);
          
          EventHandler<DockingWindowContextMenuEventArgs> windowContextMenu = (sender, args) =>
          {
            // For tool and document windows, Actipro's own menu is cancelled and OpenOptionsMenu
            // is raised on the window instead; the CommandBinding added in
            // AttachPopupToActiproDockingWindow handles it. Other window kinds keep the default
            // menu.
            if (args.Window is ToolWindow || args.Window is DocumentWindow)
            {
              args.Cancel = true;
              DockingCommands.OpenOptionsMenu.Execute(null, args.Window);
            }
          };
          lifeDockSite.AddBracket(() => dockSite.WindowContextMenu += windowContextMenu, () => dockSite.WindowContextMenu -= windowContextMenu);
          if (myWindowsToRegister.Any())
          {
            // The pending windows are registered in a queued step under lifeDockSite rather than
            // inline.
            myThreading.Queue(lifeDockSite, "RegisterDockingWindows", () =>
            {
              // Loops over a copy, so a change to the list during the loop does not break the
              // enumeration.
              foreach (var dockingWindow in myWindowsToRegister.ToArray())
              {
                if (dockingWindow is ToolWindow)
                  dockSite.ToolWindows.Add((ToolWindow)dockingWindow);
                else if (dockingWindow is DocumentWindow)
                  dockSite.DocumentWindows.Add((DocumentWindow)dockingWindow);
                // Each pending window is activated once it has been added; whether it takes focus
                // follows the main window's CanActivate value.
                dockingWindow.Activate(myMainWindow.CanActivate.Value);
              }
              myWindowsToRegister.Clear();
            });
          }
        });

      myActiveWindow = new Property<FramedWindowBase>(lifetime, "ActiProDockingManager::ActiveWindow");
      // The active framed window follows the active docking window through the attached property;
      // a null docking window yields null.
      myActiveDockingWindow.FlowInto(lifetime, myActiveWindow, GetFramedWindow);
    }

    public IProperty<FramedWindowBase> ActiveWindow
    {
      get { return myActiveWindow; }
    }

    public IProperty<DockSite> DockSite
    {
      get { return myDockSite; }
    }

    public IProperty<DockingWindow> ActiveDockingWindow
    {
      get { return myActiveDockingWindow; }
    }

    /// <summary>
    /// Only the first call builds a dock site. Later calls return the same property unchanged and
    /// ignore their lifetime. The site contains a workspace with a tabbed MDI host, where documents
    /// close on middle click and document windows may float.
    /// </summary>
    public IProperty<DockSite> CreateDockSite(Lifetime lifetime)
    {
      if (myDockSite.Value == null)
      {
        var dockSite = new DockSite
          {
            UseHostedAutoHidePopups = false,
            CanDocumentWindowsRaft = true,
            IsLiveSplittingEnabled = true,
            Content = new Workspace
            {
              Content = new TabbedMdiHost
              {
                Content = new TabbedMdiContainer(),
                CanDocumentsCloseOnMiddleClick = true
              },
            }
          };
        // Min and max are both 800, which pins the switcher to that width.
        dockSite.Switcher.MinWidth = 800;
        dockSite.Switcher.MaxWidth = 800;
        // Setting the value runs the constructor's per-dock-site handler, which wires the events
        // and registers any pending tool windows.
        myDockSite.SetValue(lifetime, dockSite);
      }
      return myDockSite;
    }

    public FramedDocumentWindow CreateDocumentWindow(Lifetime lifetime, string title, string fileName)
    {
      if (lifetime == null)
        throw new ArgumentNullException("lifetime");
      // The DocumentWindow constructor needs the dock site, so document windows cannot be deferred
      // the way tool windows are.
      if (myDockSite.Value == null)
        throw new InvalidOperationException("DockSite is not created yet.");
      var documentWindow = new DocumentWindow(myDockSite.Value) {Title = title, FileName = fileName};
      AttachActionSystem(lifetime, documentWindow);
      var framedDocumentWindow = new FramedDocumentWindow(lifetime, documentWindow, new DockingWindowFrame(lifetime, myThreading, documentWindow));
      // Storing the wrapper lets ActiveWindow report it whenever this window becomes the active
      // docking window.
      SetFramedWindow(documentWindow, framedDocumentWindow);
      return framedDocumentWindow;
    }

    public FramedToolWindow CreateToolWindow(Lifetime lifetime, ToolWindowDescriptor descriptor)
    {
      if (lifetime == null) throw new ArgumentNullException("lifetime");
      if (descriptor == null) throw new ArgumentNullException("descriptor");
      // Name is the product name joined directly to the product-neutral id, while Tag and the
      // automation id keep the descriptor's StringId.
      var toolWindow = new ToolWindow
        {
          Name = MangleToolWindowDescriptorStringId(descriptor.Id),
          Tag = descriptor.Id.StringId
        };
      AttachActionSystem(lifetime, toolWindow);
      AutomationProperties.SetAutomationId(toolWindow, descriptor.Id.StringId);
      var framedToolWindow = new FramedToolWindow(lifetime, toolWindow, new DockingWindowFrame(lifetime, myThreading, toolWindow));
      SetFramedWindow(toolWindow, framedToolWindow);
      // With no dock site yet, the window waits in myWindowsToRegister; otherwise it is added
      // straight away, without being activated.
      if (myDockSite.Value == null)
        myWindowsToRegister.Add(toolWindow);
      else
        myDockSite.Value.ToolWindows.Add(toolWindow);
      return framedToolWindow;
    }

    public void ShowWindow(FramedWindowBase framedWindow, bool focus)
    {
      // Does nothing while there is no dock site; focus is requested only when the caller asks for
      // it and the main window can activate.
      if (myDockSite.Value != null)
        framedWindow.Activate(focus && myMainWindow.CanActivate.Value);
    }

    public void CloseWindow(FramedWindowBase framedWindow)
    {
      framedWindow.Close();
    }

    /// <summary>
    /// Registers two data rules on the window: its container's close-all list and the window
    /// itself. It then adds the options popup when an action bar manager was supplied.
    /// </summary>
    private void AttachActionSystem(Lifetime lifetime, DockingWindow documentWindow)
    {
      var debugName = GetType().Name;
      documentWindow.AddDataRule<ICloseAllItems>(
              lifetime,
              debugName + "::CloseList",
              DataConstants.CloseAllItems,
              ctx => GetCloseList(documentWindow));
     
      documentWindow.AddDataRule(lifetime, debugName + "::DockingWindow", DockingConstants.DockingWindow, documentWindow);
      
      if (myActionBarManager != null)
        AttachPopupToActiproDockingWindow(myActionBarManager, documentWindow, "TabbedWindowActions", lifetime);
    }

    private void AttachPopupToActiproDockingWindow(IActionBarManager actionBarManager, DockingWindow documentWindow, string actionGroupId, Lifetime lifetime)
    {
      // Handles OpenOptionsMenu for this window: it marks the command handled and shows the given
      // action group as a popup at the mouse position, converted to screen coordinates. Data rules
      // come from the element that raised the command. The work runs through ExecuteOrQueue, and
      // exceptions go through Logger.Catch.
      var binding = new CommandBinding(DockingCommands.OpenOptionsMenu, (o, e) =>
      {
          Logger.Catch(() =>
          {
            e.Handled = true;
            var element = o as FrameworkElement;
            myThreading.ExecuteOrQueue("ActiProDockingManager.AttachPopup", delegate
            {
              var dockSite = myDockSite.Value;
              if (dockSite == null) Assertion.Fail("No dock site available yet");
              actionBarManager.ShowPopupMenu(
                lifetime,
                myThreading,
                (IActionGroupDef) actionBarManager.ActionManager.Defs.GetActionDefById(actionGroupId),
                () => actionBarManager.ActionManager.DataContexts.FindDataRules.FindDataRulesInControl(element),
                dockSite.PointToScreen(Mouse.GetPosition(dockSite)));

            });            
          });
      });
      // bind to window
      lifetime.AddBracket(() => documentWindow.CommandBindings.Add(binding), () => documentWindow.CommandBindings.Remove(binding));
    }

    /// <summary>
    /// Returns null when the window's parent is not a DockingWindowContainer; otherwise it returns
    /// a list over that container's windows.
    /// </summary>
    private static ICloseAllItems GetCloseList([NotNull] DockingWindow window)
    {
      var windowContainer = window.Parent as DockingWindowContainer;
      if (windowContainer == null) return null;
      return new DockedWindowsCloseAllItems(windowContainer);
    }

    /// <summary>
    /// Plain concatenation with no separator between the two parts.
    /// </summary>
    public static string MangleToolWindowDescriptorStringId(ToolWindowId id)
    {
      return id.ProductName + id.ProductNeutralId;
    }

    private static FramedWindowBase GetFramedWindow([CanBeNull] DockingWindow dockingWindow)
    {
      if (dockingWindow == null)
        return null;
      return (FramedWindowBase) dockingWindow.GetValue(FramedWindowProperty);
    }

    private static void SetFramedWindow(DockingWindow dockingWindow, FramedWindowBase framedWindow)
    {
      dockingWindow.SetValue(FramedWindowProperty, framedWindow);
    }

    /// <summary>
    /// Close-all adapter over the docking windows of one container.
    /// </summary>
    private class DockedWindowsCloseAllItems : ICloseAllItems
    {
      private readonly DockingWindowContainer myWindowContainer;

      public DockedWindowsCloseAllItems(DockingWindowContainer windowContainer)
      {
        myWindowContainer = windowContainer;
      }

      public void QueryClose(IEnumerable<ICloseAllItem> items)
      {
        // Closes only the items whose CanClose is true; it casts each item, so it expects items
        // created by Items below.
        items.Cast<DockedWindowsCloseAllItem>().Where(w => w.CanClose).ToArray().ForEach(x => x.DockingWindow.Close());
      }

      public IJetReadOnlyList<ICloseAllItem> Items
      {
        get
        {
          // Builds a new immutable snapshot on every read; container items that are not
          // DockingWindow are skipped.
          return myWindowContainer.Items
            .OfType<DockingWindow>()
            .Select(x => (ICloseAllItem) new DockedWindowsCloseAllItem(x))
            .ToImmutableArray();
        }
      }
    }

    private class DockedWindowsCloseAllItem : ICloseAllItem
    {
      private readonly DockingWindow myDockingWindow;

      public DockedWindowsCloseAllItem(DockingWindow dockingWindow)
      {
        myDockingWindow = dockingWindow;
      }

      public string Title
      {
        get { return myDockingWindow.Title; }
      }

      public bool CanClose
      {
        // A null CanClose on the window counts as closable.
        get { return myDockingWindow.CanClose ?? true; }
      }

      public bool QueryClose
      {
        get { return false; }
      }

      public bool IsCurrentItem
      {
        get
        {
          var container = myDockingWindow.Parent as DockingWindowContainer;
          // The item is current when its UniqueId matches that of the container's selected window;
          // it is never current without a DockingWindowContainer parent.
          return container != null && myDockingWindow.UniqueId == container.SelectedWindow.UniqueId;
        }
      }

      public bool IsPinned
      {
        get { return false; }
      }

      public DockingWindow DockingWindow
      {
        get { return myDockingWindow; }
      }
    }
  }
}
