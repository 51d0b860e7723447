using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace JetBrains.Standalone.Shell.StdApplicationUI.StatusBar
{
  /// <summary>
  /// The main window's status bar: the indicators of its StandaloneStatusBarAutomation data
  /// context, side by side, shown while the status bar is visible.
  /// </summary>
  public class StandaloneStatusBarView : ContentControl
  {
    public StandaloneStatusBarView()
    {
      DataContextChanged += (sender, args) => Refresh();
    }

    private void Refresh()
    {
      var automation = DataContext as StandaloneStatusBarAutomation;
      if (automation == null)
      {
        Content = null;
        return;
      }
      var panel = new StackPanel { Orientation = Orientation.Horizontal };
      foreach (var view in automation.IndicatorViews.ToArray())
        panel.Children.Add(new ContentPresenter { Content = view.Content });
      Content = panel;
      Visibility = automation.IsVisible.Value ? Visibility.Visible : Visibility.Collapsed;
    }
  }
}
