using System;
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.Standalone.TabWell.StdApplicationUI.Docking;

namespace JetBrains.UI.Standalone.Docking
{
  /// <summary>
  /// The docked panel layout as the tab well's docking layout manager keeps it. That manager is taken when first used:
  /// it takes the tool-window manager, which takes this.
  /// </summary>
  [ShellComponent]
  public class LayoutManager : ILayoutManager
  {
    [NotNull] private readonly Lazy<ActiProLayoutManager> myLayoutManager;

    public LayoutManager([NotNull] Lazy<ActiProLayoutManager> layoutManager)
    {
      myLayoutManager = layoutManager;
    }

    public void LoadLayout() => myLayoutManager.Value.LoadLayout();

    public void SaveLayout() => myLayoutManager.Value.SaveLayout();

    public void LoadLayoutFromString(string layout) => myLayoutManager.Value.LoadLayoutFromString(layout);

    public string SaveLayoutToString() => myLayoutManager.Value.SaveLayoutToString();
  }
}
