// Stand-in for the platform's status bar: it keeps its indicators; there is no window to show them in.
using JetBrains.DataFlow;

namespace JetBrains.Application.StdApplicationUI.StatusBars
{
  [ShellComponent]
  public class StatusBar : IStatusBar
  {
    public IListEvents<JetStatusBarIndicator> Indicators { get; } = new ListEvents<JetStatusBarIndicator>("StatusBar.Indicators");

    public IProperty<bool> IsVisible { get; } = new Property<bool>("StatusBar.IsVisible", false);
  }
}
