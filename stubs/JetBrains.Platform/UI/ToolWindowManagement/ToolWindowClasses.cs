// Stand-in for the platform's classes of tool windows: one per descriptor, each framed by the frame factory when first needed.
using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using JetBrains.Application.UI.Components;
using JetBrains.DataFlow;
using JetBrains.UI.ActionSystem.ActionBar;
using JetBrains.UI.Wpf;

namespace JetBrains.UI.ToolWindowManagement
{
  public class ToolWindowClasses
  {
    public ToolWindowClasses([NotNull] IList<ToolWindowClass> classes) { Classes = classes; ourBeingMade = this; }

    /// <summary>The classes made last on this thread, which a subclass's constructor may still be completing.</summary>
    [ThreadStatic] [CanBeNull] internal static ToolWindowClasses ourBeingMade;

    /// <summary>A class for each descriptor as it comes, while the lifetime lasts.</summary>
    public ToolWindowClasses([NotNull] Lifetime lifetime, [NotNull] IViewable<ToolWindowDescriptor> descriptors, [NotNull] TopLevelToolWindowFrameFactory topLevelToolWindowFrameFactory,
      [CanBeNull] TabRenamePrompt tabRenamePrompt, [NotNull] TabbedToolWindowOptions tabbedToolWindowOptions, [NotNull] IActionBarManager actionBarManager,
      [NotNull] IUIApplication environment, [NotNull] IPlatformResourceDictionary platformResourceDictionary)
      : this(new List<ToolWindowClass>())
    {
      descriptors.View(lifetime, d => Classes.Add(new ToolWindowClass(d, () => topLevelToolWindowFrameFactory.CreateTopLevelFrame(lifetime, d))),
        d => Classes.Remove(this[d]));
    }

    [NotNull] public IList<ToolWindowClass> Classes { get; }

    [NotNull] public ToolWindowClass this[[NotNull] ToolWindowDescriptor descriptor] => Classes.First(c => c.Descriptor == descriptor);
  }
}
