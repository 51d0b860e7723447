// Stand-in for Actipro's dock target: a dock site or workspace that a tool window docks against.
namespace ActiproSoftware.Windows.Controls.Docking
{
  public interface IDockTarget
  {
  }
}
