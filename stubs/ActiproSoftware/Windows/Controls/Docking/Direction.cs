// Stand-in for Actipro's docking direction.
namespace ActiproSoftware.Windows.Controls.Docking
{
  public enum Direction { Content, Left, Top, Right, Bottom }
}
