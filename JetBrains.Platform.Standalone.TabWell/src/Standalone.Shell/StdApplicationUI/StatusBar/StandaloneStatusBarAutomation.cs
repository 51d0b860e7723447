using JetBrains.Annotations;
using JetBrains.Application.StdApplicationUI.StatusBars;
using JetBrains.DataFlow;
using JetBrains.UI.Avalon;
using JetBrains.UI.Theming;

namespace JetBrains.Standalone.Shell.StdApplicationUI.StatusBar
{
  /// <summary>
  /// The model of the main window's status bar: the views of its indicators, and whether it shows.
  /// </summary>
  public class StandaloneStatusBarAutomation
  {
    public StandaloneStatusBarAutomation([NotNull] IStatusBar statusBar, [NotNull] IListEvents<AvalonStatusBarShim.IndicatorView> indicatorViews, [NotNull] ITheming theming)
    {
      IsVisible = statusBar.IsVisible;
      IndicatorViews = indicatorViews;
    }

    [NotNull] public IProperty<bool> IsVisible { get; }

    [NotNull] public IListEvents<AvalonStatusBarShim.IndicatorView> IndicatorViews { get; }
  }
}
