// Stand-in for Actipro's workspace: the central area of a dock site, around which tool windows dock.
using System.Windows.Controls;

namespace ActiproSoftware.Windows.Controls.Docking
{
  public class Workspace : ContentControl, IDockTarget
  {
  }
}
