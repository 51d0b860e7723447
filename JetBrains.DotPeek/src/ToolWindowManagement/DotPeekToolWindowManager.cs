/*
 * Hosts the docked panels and ties them to the main window. It builds the panel set through
 * DotPeekToolWindowClasses, so hidden panels get no frame. For as long as its lifetime lasts, it
 * listens to the main window's Activated and Closing events. Closing saves the layout through the
 * layout manager.
 */
using System;
using JetBrains.UI.ActionSystem.ActionBar;
using JetBrains.Application;
using JetBrains.DataFlow;
using JetBrains.Application.UI.Components;
using System.Threading;
using JetBrains.UI.Standalone.Docking;
using JetBrains.Standalone.TabWell.StdApplicationUI.MainWindow;
using JetBrains.UI.ToolWindowManagement;
using JetBrains.UI.Wpf;

namespace JetBrains.DotPeek.ToolWindowManagement
{
  [ShellComponent]
  public partial class DotPeekToolWindowManager : ToolWindowManager
  {
    private readonly Lifetime myLifetime;
    private readonly ILayoutManager myLayoutManager;
    private readonly IWpfMainWindow myWPFMainWindow;
    private Timer myTimer;
    private bool myLayoutLoaded;

    /// <summary>
    /// The window is read through MainWindow.Value when each bracket runs, both on subscribe and on
    /// unsubscribe. So the window that is current when the lifetime ends is the one the handlers
    /// are removed from.
    /// </summary>
    public DotPeekToolWindowManager(Lifetime lifetime,
      IViewable<ToolWindowDescriptor> descriptors, TopLevelToolWindowFrameFactory topLevelToolWindowFrameFactory,
      IActionBarManager actionBarManager, [System.Runtime.InteropServices.Optional] TabRenamePrompt tabRenamePrompt, TabbedToolWindowOptions options,
      IUIApplication environment, IPlatformResourceDictionary platformResourceDictionary,
      ILayoutManager layoutManager, IWpfMainWindow wpfMainWindow)
      : base(lifetime, descriptors, topLevelToolWindowFrameFactory, actionBarManager, tabRenamePrompt, options, environment, platformResourceDictionary)
    {
      // These fields are set before the brackets below on purpose. AddBracket runs the subscribe
      // lambda at once, and that lambda reads myWPFMainWindow.
      myLayoutLoaded = false;
      myLifetime = lifetime;
      myLayoutManager = layoutManager;
      myWPFMainWindow = wpfMainWindow;
      // The brackets subscribe now and unsubscribe when the lifetime ends, so the handlers never
      // outlive this component.
      myLifetime.AddBracket(
        () => myWPFMainWindow.MainWindow.Value.Activated += OnActivated,
        () => myWPFMainWindow.MainWindow.Value.Activated -= OnActivated);
      myLifetime.AddBracket(
        () => myWPFMainWindow.MainWindow.Value.Closing += OnClosing,
        () => myWPFMainWindow.MainWindow.Value.Closing -= OnClosing);
    }

    /// <summary>
    /// Closing supplies CancelEventArgs, which this EventArgs parameter accepts. The close is never
    /// cancelled here.
    /// </summary>
    private void OnClosing(object sender, EventArgs args)
    {
      // The layout is saved to the default location every time the main window starts closing,
      // before its panels are torn down.
      myLayoutManager.SaveLayout();
    }

    /// <summary>
    /// Overrides the base factory. Every argument is passed on unchanged, only in the order the
    /// subclass constructor expects.
    /// </summary>
    protected override ToolWindowClasses CreateToolWindows(
      Lifetime lifetime, IViewable<ToolWindowDescriptor> descriptors, TopLevelToolWindowFrameFactory topLevelToolWindowFrameFactory,
      IActionBarManager actionBarManager, TabRenamePrompt tabRenamePrompt, TabbedToolWindowOptions options,
      IUIApplication environment, IPlatformResourceDictionary platformResourceDictionary)
    {
      // Swaps in the subclass that filters out the hidden panels.
      return new DotPeekToolWindowClasses(lifetime, descriptors, topLevelToolWindowFrameFactory, tabRenamePrompt, options, actionBarManager, environment, platformResourceDictionary);
    }
  }
}
