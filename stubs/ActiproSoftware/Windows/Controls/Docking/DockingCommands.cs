// Stand-in for Actipro's docking commands: routed commands that a docking window handles.
using System.Windows.Input;

namespace ActiproSoftware.Windows.Controls.Docking
{
  /// <summary>
  /// Routed commands with no key gestures; DockingWindow binds every one except OpenOptionsMenu to
  /// a change of its state.
  /// </summary>
  public static class DockingCommands
  {
    public static readonly RoutedCommand OpenOptionsMenu = new RoutedCommand("OpenOptionsMenu", typeof(DockingCommands));
    public static readonly RoutedCommand MakeDocked = new RoutedCommand("MakeDocked", typeof(DockingCommands));
    public static readonly RoutedCommand MakeDocument = new RoutedCommand("MakeDocument", typeof(DockingCommands));
    public static readonly RoutedCommand MakeFloating = new RoutedCommand("MakeFloating", typeof(DockingCommands));
    public static readonly RoutedCommand ToggleWindowAutoHideState = new RoutedCommand("ToggleWindowAutoHideState", typeof(DockingCommands));
    public static readonly RoutedCommand MoveToNewHorizontalContainer = new RoutedCommand("MoveToNewHorizontalContainer", typeof(DockingCommands));
    public static readonly RoutedCommand MoveToNewVerticalContainer = new RoutedCommand("MoveToNewVerticalContainer", typeof(DockingCommands));
  }
}
