// Stand-in for the platform's tool window manager: the classes of tool windows, one per registered descriptor, framed by the frame factory.
using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.Application.UI.Components;
using JetBrains.DataFlow;
using JetBrains.UI.ActionSystem.ActionBar;
using JetBrains.UI.Wpf;

namespace JetBrains.UI.ToolWindowManagement
{
  [ShellComponent]
  public class ToolWindowManager
  {
    public ToolWindowManager([NotNull] Lifetime lifetime, [NotNull] IEnumerable<ToolWindowDescriptor> descriptors, [NotNull] IEnumerable<TopLevelToolWindowFrameFactory> frameFactories)
    {
      myClasses = new Lazy<ToolWindowClasses>(() => new ToolWindowClasses(descriptors.Select(d => new ToolWindowClass(d, () => frameFactories.FirstOrDefault()?.CreateTopLevelFrame(lifetime, d))).ToList()));
    }

    /// <summary>For a manager of the program's own, which makes its classes in <see cref="CreateToolWindows"/>.</summary>
    protected ToolWindowManager([NotNull] Lifetime lifetime, [NotNull] IViewable<ToolWindowDescriptor> descriptors, [NotNull] TopLevelToolWindowFrameFactory topLevelToolWindowFrameFactory,
      [NotNull] IActionBarManager actionBarManager, [CanBeNull] TabRenamePrompt tabRenamePrompt, [NotNull] TabbedToolWindowOptions options,
      [NotNull] IUIApplication environment, [NotNull] IPlatformResourceDictionary platformResourceDictionary)
    {
      myClasses = new Lazy<ToolWindowClasses>(() => Make(() => CreateToolWindows(lifetime, descriptors, topLevelToolWindowFrameFactory, actionBarManager, tabRenamePrompt, options, environment, platformResourceDictionary)));
    }

    /// <summary>
    /// Made when first used, not with the manager, so a part that takes the manager to follow its windows (the tab well's
    /// layout manager) is made before a manager of the program frames its windows with its classes.
    /// </summary>
    [NotNull] private readonly Lazy<ToolWindowClasses> myClasses;

    private bool myMaking;

    /// <summary>
    /// While they are made, the classes that the base constructor has made: a program's classes frame their windows in their own
    /// constructor, and each window's registration asks the manager for the classes (the layout manager's initial docking).
    /// </summary>
    [NotNull] public ToolWindowClasses Classes => myMaking ? ToolWindowClasses.ourBeingMade : myClasses.Value;

    [NotNull]
    private ToolWindowClasses Make([NotNull] Func<ToolWindowClasses> make)
    {
      myMaking = true;
      try { return make(); }
      finally { myMaking = false; }
    }

    [NotNull]
    protected virtual ToolWindowClasses CreateToolWindows([NotNull] Lifetime lifetime, [NotNull] IViewable<ToolWindowDescriptor> descriptors,
      [NotNull] TopLevelToolWindowFrameFactory topLevelToolWindowFrameFactory, [NotNull] IActionBarManager actionBarManager, [CanBeNull] TabRenamePrompt tabRenamePrompt,
      [NotNull] TabbedToolWindowOptions options, [NotNull] IUIApplication environment, [NotNull] IPlatformResourceDictionary platformResourceDictionary)
      => new ToolWindowClasses(lifetime, descriptors, topLevelToolWindowFrameFactory, tabRenamePrompt, options, actionBarManager, environment, platformResourceDictionary);
  }
}
