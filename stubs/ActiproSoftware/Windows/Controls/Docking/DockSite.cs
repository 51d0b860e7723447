// Stand-in for Actipro's dock site: hosts the workspace and the tool and document windows, and raises their window events (a window
// is registered when added, opened when it first shows).
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ActiproSoftware.Windows.Controls.Docking.Switching;

// The dock site's style is in this assembly's theme (Themes/Generic.xaml).
[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]

namespace ActiproSoftware.Windows.Controls.Docking
{
  public class DockSite : ContentControl, IDockTarget
  {
    public static readonly DependencyProperty DockSiteProperty = DependencyProperty.RegisterAttached("DockSite", typeof(DockSite), typeof(DockSite), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));
    public static readonly DependencyProperty ControlSizeProperty = DependencyProperty.RegisterAttached("ControlSize", typeof(Size), typeof(DockSite), new PropertyMetadata(new Size(200, 200)));

    public DockSite()
    {
      ToolWindows.CollectionChanged += OnWindowsChanged;
      DocumentWindows.CollectionChanged += OnWindowsChanged;
    }

    public ObservableCollection<ToolWindow> ToolWindows { get; } = new ObservableCollection<ToolWindow>();

    public ObservableCollection<DocumentWindow> DocumentWindows { get; } = new ObservableCollection<DocumentWindow>();

    public Workspace Workspace => Content as Workspace;

    public Switcher Switcher { get; } = new Switcher();

    /// <summary>
    /// Only stored; nothing in this stub reads these flags, while Actipro's dock site changes its
    /// behavior by them.
    /// </summary>
    public bool UseHostedAutoHidePopups { get; set; }
    public bool CanDocumentWindowsRaft { get; set; }
    public bool IsLiveSplittingEnabled { get; set; }

    public event EventHandler<DockingWindowEventArgs> WindowRegistered;
    public event EventHandler<DockingWindowEventArgs> WindowOpened;
    public event EventHandler<DockingWindowEventArgs> WindowClosed;
    public event EventHandler<DockingWindowEventArgs> WindowActivated;
    public event EventHandler<DockingWindowEventArgs> WindowDeactivated;
    public event EventHandler<DockingWindowContextMenuEventArgs> WindowContextMenu;

    public static Size GetControlSize(DependencyObject obj) => (Size) obj.GetValue(ControlSizeProperty);

    public static void SetControlSize(DependencyObject obj, Size value) => obj.SetValue(ControlSizeProperty, value);

    private void OnWindowsChanged(object sender, NotifyCollectionChangedEventArgs args)
    {
      // Only added windows are handled: a removed window keeps its DockSite and raises nothing,
      // while Actipro raises WindowUnregistered.
      foreach (var window in (args.NewItems ?? new object[0]).OfType<DockingWindow>())
      {
        window.DockSite = this;
        WindowRegistered?.Invoke(this, new DockingWindowEventArgs(window));
      }
    }

    internal void OnWindowOpened(DockingWindow window) => WindowOpened?.Invoke(this, new DockingWindowEventArgs(window));

    internal void OnWindowActivated(DockingWindow window)
    {
      // Every other window gets WindowDeactivated even if it was not active, while Actipro reports
      // only the window that lost activation.
      foreach (var other in ToolWindows.Cast<DockingWindow>().Concat(DocumentWindows).Where(w => w != window))
        WindowDeactivated?.Invoke(this, new DockingWindowEventArgs(other));
      WindowActivated?.Invoke(this, new DockingWindowEventArgs(window));
    }

    internal void OnWindowClosed(DockingWindow window) => WindowClosed?.Invoke(this, new DockingWindowEventArgs(window));

    internal void Unregister(DockingWindow window)
    {
      if (window is ToolWindow tool) ToolWindows.Remove(tool);
      if (window is DocumentWindow document) DocumentWindows.Remove(document);
    }

    /// <summary>Raised when a window asks for its context menu; the built-in menu shows unless cancelled.</summary>
    internal bool RaiseWindowContextMenu(DockingWindow window)
    {
      var args = new DockingWindowContextMenuEventArgs(window);
      WindowContextMenu?.Invoke(this, args);
      return !args.Cancel;
    }
  }
}
