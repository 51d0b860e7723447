// Stand-in for Actipro's docking window state.
namespace ActiproSoftware.Windows.Controls.Docking
{
  public enum DockingWindowState { Docked, Document, Floating, AutoHide }
}
