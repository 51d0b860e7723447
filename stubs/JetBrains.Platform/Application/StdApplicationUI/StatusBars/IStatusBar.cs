// Stand-in for the platform's status bar: the indicators shown in it.
using JetBrains.Annotations;
using JetBrains.DataFlow;

namespace JetBrains.Application.StdApplicationUI.StatusBars
{
  public interface IStatusBar
  {
    [NotNull] IListEvents<JetStatusBarIndicator> Indicators { get; }

    [NotNull] IProperty<bool> IsVisible { get; }
  }
}
