/*
 * Restores and persists the docking layout of the ActiPro dock site. For each dock site the
 * docking manager publishes, it tracks opened windows in a shared collection and applies the
 * stored layout XML, first making sure that every tool window class marked open in that XML has a
 * frame. It then wires saving: activating a window, or a change to a visible window's anchoring
 * rectangle, fires a grouping event that serializes the layout after a 500 ms interval. The
 * settings manager's ApplyLayout signal reruns apply and save wiring under a fresh sequential
 * lifetime. Registered tool windows that are missing from the stored layout get their descriptor's
 * initial size and docking.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Xml;
using ActiproSoftware.Windows.Controls.Docking;
using ActiproSoftware.Windows.Controls.Docking.Serialization;
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.Application.Interop.NativeHook;
using JetBrains.DataFlow;
using JetBrains.Threading;
using JetBrains.UI.PopupWindowManager;
using JetBrains.UI.ToolWindowManagement;
using JetBrains.Util;
using JetBrains.Util.Extension;

namespace JetBrains.Standalone.TabWell.StdApplicationUI.Docking {
  [ShellComponent]
  public partial class ActiProLayoutManager {
    /// <summary>
    /// Save requests fired within this interval are grouped into one layout save.
    /// </summary>
    [NotNull] private static readonly TimeSpan ourSaveLayoutInterval = TimeSpan.FromMilliseconds(500d); // 500 millisecs

    [NotNull] private readonly Lifetime myLifetime;
    [NotNull] private readonly ILogger myLogger;
    [NotNull] private readonly JetBrains.Threading.IThreading myThreading;
    [NotNull] private readonly ILayoutSettingsManager myLayoutSettingsManager;
    [NotNull] private readonly IActiProDockingManager myDockingManager;
    [NotNull] private readonly IWindowsHookManager myHookManager;
    [NotNull] private readonly ToolWindowManager myToolWindowManager;

    /// <summary>
    /// Recreated by every Init_DockSiteSaveLayout call, so it belongs to the latest layout lifetime
    /// and ends with it.
    /// </summary>
    [CanBeNull] private JetBrains.Threading.GroupingEvent mySaveLayoutEvent;
    /// <summary>
    /// Null until the first dock site appears, then replaced by a new collection for each dock
    /// site; GetOpenedWindows and the save wiring read whichever collection is current.
    /// </summary>
    [CanBeNull] private ICollectionEvents<DockingWindow> myOpenedWindows;

    /// <summary>
    /// Shared by load and save: only docking windows are serialized, tool windows may be restored
    /// through the handler or created from their descriptor string, and document windows are
    /// restored only through the handler.
    /// </summary>
    [NotNull]
    private readonly DockSiteLayoutSerializer myDockSiteLayoutSerializer = new DockSiteLayoutSerializer {
      SerializationBehavior = DockSiteSerializationBehavior.SaveDockingWindowsOnly,
      ToolWindowDeserializationBehavior = DockingWindowDeserializationBehavior.RestoreUsingDeserializationHandler | DockingWindowDeserializationBehavior.AutoCreateFromDescriptorString,
      DocumentWindowDeserializationBehavior = DockingWindowDeserializationBehavior.RestoreUsingDeserializationHandler
    };

    public ActiProLayoutManager([NotNull] Lifetime lifetime, [NotNull] ILogger logger, [NotNull] JetBrains.Threading.IThreading threading,
      [NotNull] ILayoutSettingsManager layoutSettingsManager, [NotNull] IActiProDockingManager dockingManager,
      [NotNull] IWindowsHookManager hookManager, [NotNull] ToolWindowManager toolWindowManager) {
      if (lifetime == null) throw new ArgumentNullException("lifetime");
      if (logger == null) throw new ArgumentNullException("logger");
      if (threading == null) throw new ArgumentNullException("threading");
      if (layoutSettingsManager == null) throw new ArgumentNullException("layoutSettingsManager");
      if (dockingManager == null) throw new ArgumentNullException("dockingManager");
      if (hookManager == null) throw new ArgumentNullException("hookManager");
      if (toolWindowManager == null) throw new ArgumentNullException("toolWindowManager");

      myLifetime = lifetime;
      myLogger = logger;
      myThreading = threading;
      myLayoutSettingsManager = layoutSettingsManager;
      myDockingManager = dockingManager;
      myHookManager = hookManager;
      myToolWindowManager = toolWindowManager;

      // Both initializers subscribe to the docking manager's DockSite value under the component
      // lifetime, so each also runs again for any later dock site.
      Init_DockSiteApplyLayout();
      Init_ToolWindowInitialLayout();
    }

    /// <summary>
    /// Returns a copy, so callers can iterate while windows open or close; before any dock site
    /// exists the result is the shared empty list.
    /// </summary>
    public IList<DockingWindow> GetOpenedWindows() {
      if (myOpenedWindows == null) return EmptyList<DockingWindow>.InstanceList;

      return myOpenedWindows.ToList();
    }

    public bool HasOpenedWindows() {
      return myOpenedWindows != null && myOpenedWindows.Count > 0;
    }

    private void Init_DockSiteApplyLayout() {
      // With an empty stored layout nothing is loaded, but saving is still wired below, so the
      // first save creates a layout.
      Action<Lifetime, DockSite> doApplyLayout = (lifeLayout, docksite) => {
        string layout = myLayoutSettingsManager.GetLayout();
        if (layout.IsNullOrEmpty()) {
          myLogger.Verbose("Layout is empty, apply layout skipped.");
        }
        else {
          myLogger.Verbose("Apply Layout.");

          // Make sure all tool window classes opened in the layout have frames
          ForEachOpenedToolWindowClassInLayout(layout, toolWindowClass => {
            myLogger.Verbose("Ensure frame for tool window class {0}. Instances={1}", toolWindowClass.Descriptor,
              toolWindowClass.Instances.Length);
            toolWindowClass.EnsureFrame();
          });

          // A load failure is logged and swallowed, so save wiring still follows and a later save
          // can replace the unreadable layout.
          myLogger.Catch(() => {
            myDockSiteLayoutSerializer.LoadFromString(layout, docksite);
          });
        }

        // Tied to lifeLayout, so a re-apply ends the previous grouping event and its handlers
        // before new ones are created.
        Init_DockSiteSaveLayout(lifeLayout, docksite);
      };

      // lifeDocksite ends when the DockSite value changes, which removes the event handlers and
      // the opened-window collection bound to it.
      myDockingManager.DockSite.ForEachValue_NotNull(myLifetime, (lifeDocksite, docksite) => {
        myLogger.Verbose("DockSite created, init layout load/save.");

        // Assigned before the handlers and the first apply run, because Init_DockSiteSaveLayout
        // reads this field.
        myOpenedWindows = new CollectionEvents<DockingWindow>(lifeDocksite, "OpenedDockingWindows") {SuppressItemErrors = true };

        // Add/Remove docking window to/from list of OpenedWindows
        EventHandler<DockingWindowEventArgs> onWindowOpened = (sender, args) => {
          myLogger.Catch(() => {
            myOpenedWindows.Add(args.Window);
          });
        };
        EventHandler<DockingWindowEventArgs> onWindowClosed = (sender, args) => {
          myLogger.Catch(() => myOpenedWindows.Remove(args.Window));
        };

        // Watch opened windows
        lifeDocksite.AddBracket(() => docksite.WindowOpened += onWindowOpened, () => docksite.WindowOpened -= onWindowOpened);
        lifeDocksite.AddBracket(() => docksite.WindowClosed += onWindowClosed, () => docksite.WindowClosed -= onWindowClosed);
        // Log changes to list of opened windows
        myOpenedWindows.LogChanges(lifeDocksite, myLogger);

        // Each Next call ends the previous layout lifetime before starting the new one, so two
        // apply/save cycles never run side by side.
        var layoutLifetimes = new SequentialLifetimes(lifeDocksite);
        // Apply layout is needed for first DockSite that is used for initial load
        layoutLifetimes.Next(lt => doApplyLayout(lt, docksite));
        // Apply layout is called when layout settings must be applied
        myLayoutSettingsManager.ApplyLayout.Advise(lifeDocksite, () => {
          layoutLifetimes.Next(lt => doApplyLayout(lt, docksite));
        });
      });
    }

    /// <summary>
    /// Precondition: myOpenedWindows already holds the collection for this dock site, which the
    /// dock-site callback sets before any apply.
    /// </summary>
    private void Init_DockSiteSaveLayout([NotNull] Lifetime lifetime, [NotNull] DockSite docksite) {
      myLogger.Verbose("Init layout saving.");

      // An empty serialization result leaves the stored settings unchanged.
      Action saveLayout = () => {
        myLogger.Catch(() => {
          var layout = myDockSiteLayoutSerializer.SaveToString(docksite);
          if (layout.IsNullOrEmpty()) {
            myLogger.Verbose("Layout is empty, save layout skipped.");
            return;
          }

          myLogger.Verbose("Save layout.");
          myLayoutSettingsManager.SaveLayout(layout);
        });
      };

      mySaveLayoutEvent = myThreading.CreateGroupingEvent(lifetime, "SaveLayoutEvent", ourSaveLayoutInterval, saveLayout);
      Action scheduleLayoutSaving = () => {
        myLogger.Verbose("Schedule layout saving.");
        // A burst of activations and rect changes inside ourSaveLayoutInterval leads to one
        // grouped SaveToString call rather than one per request.
        mySaveLayoutEvent.FireIncoming();
      };

      // Save layout if window has been activated
      EventHandler<DockingWindowEventArgs> onWindowActivated = (sender, args) => scheduleLayoutSaving();

      lifetime.AddBracket(() => docksite.WindowActivated += onWindowActivated, () => docksite.WindowActivated -= onWindowActivated);

      // Save layout if rect has been changed
      myOpenedWindows.ForEachItem(lifetime, (lt, window) => {
        // The callback runs for windows already in the collection and for later additions, each
        // under a lifetime that covers that window's stay in the collection.
        var element = window.Content as UIElement;
        // Windows whose content is not a UIElement get no anchoring rect, so moving or resizing
        // them schedules no save.
        if (element == null) return;

        var dockingWindowAnchoringRect = new AvalonAnchoringRect(lt, element, myHookManager);
        dockingWindowAnchoringRect.Rectangle.Change.Advise_NoAcknowledgement(lt, args => {
          myLogger.Verbose("Anchoring rect changed {0} (Visible={1}), Rect={2}", window, element.IsVisible, args.New);
          // Rect changes of hidden windows, for example an unselected tab, do not schedule a save.
          if (element.IsVisible)
            scheduleLayoutSaving();
        });
      });
    }

    /// <summary>
    /// Descriptor-defined placement is applied only to tool windows that the stored layout does not
    /// name, so a saved position is never overridden.
    /// </summary>
    private void Init_ToolWindowInitialLayout() {
      // Apply initial layout for tool windows that have not entry in layout settings
      EventHandler<DockingWindowEventArgs> onWindowRegistered = (sender, args) => myLogger.Catch(() => {
        var toolWindow = args.Window as ToolWindow;
        if (toolWindow == null) return;
        
        // The window Tag carries the descriptor's string id; a window with no matching registered
        // descriptor is left as it is.
        var descriptorStringId = toolWindow.Tag as string;
        var toolWindowDescriptor = myToolWindowManager.Classes.Classes.Select(twc => twc.Descriptor).FirstOrDefault(d => d.Id.StringId == descriptorStringId);
        if (toolWindowDescriptor == null)
          return;

        // Check if window is absent in serialized layout
        var layout = myLayoutSettingsManager.GetLayout();
        // The layout is re-read on every registration; an empty or unparsable layout yields no
        // elements, so every matching tool window gets its initial placement.
        if (GetDockSiteLayoutSettingsXmlElements(layout).Any(elem => elem.GetAttribute("Name") == toolWindow.Name))
          return;

        // Both dimensions must exceed 1, so a descriptor with 300 by 1 keeps the control's default
        // size.
        if (toolWindowDescriptor.InitialWidth > 1 && toolWindowDescriptor.InitialHeight > 1)
          DockSite.SetControlSize(toolWindow, new Size(toolWindowDescriptor.InitialWidth, toolWindowDescriptor.InitialHeight));

        switch (toolWindowDescriptor.InitialDocking) {
          case ToolWindowInitialDocking.Floating:
            toolWindow.Float();
            break;

          case ToolWindowInitialDocking.FloatingDocumentTarget:
            // This value docks the window into the workspace content area rather than floating it.
            toolWindow.Dock(toolWindow.DockSite.Workspace, Direction.Content);
            break;

          case ToolWindowInitialDocking.None:
            break;

          default:
            // Any other value docks to the top unless it is Right, Left or Bottom.
            var direction = Direction.Top;
            if (toolWindowDescriptor.InitialDocking == ToolWindowInitialDocking.Right) direction = Direction.Right;
            else if (toolWindowDescriptor.InitialDocking == ToolWindowInitialDocking.Left) direction = Direction.Left;
            else if (toolWindowDescriptor.InitialDocking == ToolWindowInitialDocking.Bottom) direction = Direction.Bottom;

            toolWindow.Dock(toolWindow.DockSite, direction);
            break;
        }
      });

      myDockingManager.DockSite.ForEachValue_NotNull(myLifetime, (lt, docksite) => {
        lt.AddBracket(() => docksite.WindowRegistered += onWindowRegistered, () => docksite.WindowRegistered -= onWindowRegistered);
      });
    }

    // Sees to layout settings and call action for each opened ToolWindowClass
    private void ForEachOpenedToolWindowClassInLayout([NotNull] string layout, [NotNull] Action<ToolWindowClass> action) {
      // Only elements whose IsOpen attribute converts to true are used; their Name is compared
      // with each class's mangled descriptor id, and names with no matching class are skipped.
      GetDockSiteLayoutSettingsXmlElements(layout)
        .Where(elem => elem.GetAttribute("IsOpen").ToBool() == true)
        .ForEach(elem => {
          string toolWindowName = elem.GetAttribute("Name");
          var toolWindowClass = myToolWindowManager.Classes.Classes.FirstOrDefault(
            twc => ActiProDockingManager.MangleToolWindowDescriptorStringId(twc.Descriptor.Id) == toolWindowName);
          if (toolWindowClass != null) {
            action(toolWindowClass);
          }
        });
    }

    // Sees to layout XmlDocument and extracts ToolWindow elements located under DockSiteLayout/ToolWindows
    [NotNull]
    private IEnumerable<XmlElement> GetDockSiteLayoutSettingsXmlElements([NotNull] string layout) {
      if (layout.IsNullOrEmpty() == false) {
        try {
          var xmlDocument = new XmlDocument();
          // With no resolver, external DTDs and entities referenced by the stored XML are not
          // fetched.
          xmlDocument.XmlResolver = null;
          xmlDocument.LoadXml(layout);
          // The absolute path returns only ToolWindow elements under the root
          // DockSiteLayout/ToolWindows, so document window entries are ignored.
          var nodes = xmlDocument.SelectNodes("/DockSiteLayout/ToolWindows/ToolWindow");
          if (nodes != null) {
            return nodes.OfType<XmlElement>();
          }
        }
        catch (Exception ex) {
          // Malformed XML is logged and treated like an empty layout.
          myLogger.LogExceptionSilently(ex);
        }
      }

      return EmptyArray<XmlElement>.Instance;
    }
  }
}
