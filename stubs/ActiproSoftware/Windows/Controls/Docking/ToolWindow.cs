// Stand-in for Actipro's tool window: a docking window that can be docked at a side, floated or auto-hidden.
namespace ActiproSoftware.Windows.Controls.Docking
{
  public class ToolWindow : DockingWindow
  {
    private Direction myDirection = Direction.Content;

    public void Float() => State = DockingWindowState.Floating;

    public void Dock(IDockTarget target, Direction direction)
    {
      myDirection = direction;
      State = direction == Direction.Content ? DockingWindowState.Document : DockingWindowState.Docked;
    }

    public Direction GetDirectionRelativeToWorkspace() => myDirection;
  }
}
