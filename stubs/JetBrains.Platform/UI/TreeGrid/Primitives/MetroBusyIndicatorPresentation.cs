// Stand-in for the platform's busy indicator (a plain control here).
using System.Windows.Controls;

namespace JetBrains.UI.TreeGrid.Primitives
{
  public class MetroBusyIndicatorPresentation : Control
  {
  }
}
