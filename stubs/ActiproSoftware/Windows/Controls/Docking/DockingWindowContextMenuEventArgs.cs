// Stand-in for Actipro's arguments of a docking window's context-menu request; Cancel suppresses the built-in menu.
namespace ActiproSoftware.Windows.Controls.Docking
{
  public class DockingWindowContextMenuEventArgs : DockingWindowEventArgs
  {
    public DockingWindowContextMenuEventArgs(DockingWindow window) : base(window) { }

    public bool Cancel { get; set; }
  }
}
