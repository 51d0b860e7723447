/*
 * Extends the standard tool-window class set so that, once the base constructor has run, a frame
 * is ensured for each class except those with five excluded ids.
 */
using System.Collections.Generic;
using JetBrains.UI.ActionSystem.ActionBar;
using JetBrains.DataFlow;
using JetBrains.Application.UI.Components;
using JetBrains.UI.ToolWindowManagement;
using JetBrains.UI.Wpf;

namespace JetBrains.DotPeek.ToolWindowManagement
{
  public class DotPeekToolWindowClasses : ToolWindowClasses
  {
    /// <summary>
    /// Matched against ProductNeutralId with the default case-sensitive string comparison, so
    /// entries must match the id exactly.
    /// </summary>
    private static readonly HashSet<string> ourForbiddenIds =
      new HashSet<string> {"ThemedIcons", "SettingsStoreView", "AnalyzeReferences", "BrowsingWindow", "TodoExplorerWindow"};

    public DotPeekToolWindowClasses(Lifetime lifetime, IViewable<ToolWindowDescriptor> descriptors, TopLevelToolWindowFrameFactory topLevelToolWindowFrameFactory, TabRenamePrompt tabRenamePrompt, TabbedToolWindowOptions tabbedToolWindowOptions, IActionBarManager actionBarManager,
      IUIApplication environment, IPlatformResourceDictionary platformResourceDictionary)
      : base(lifetime, descriptors, topLevelToolWindowFrameFactory, tabRenamePrompt, tabbedToolWindowOptions, actionBarManager, environment, platformResourceDictionary)
    {
      // Only classes present in Classes when this constructor runs are covered.
      foreach (var @class in Classes)
      {
        if (!ourForbiddenIds.Contains(@class.Descriptor.Id.ProductNeutralId))
          @class.EnsureFrame();
      }
    }
  }
}
