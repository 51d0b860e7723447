// Stand-in for Actipro's syntax editor control.
using System.Windows.Controls;

namespace ActiproSoftware.Windows.Controls.SyntaxEditor
{
  public class SyntaxEditor : Control
  {
  }
}
