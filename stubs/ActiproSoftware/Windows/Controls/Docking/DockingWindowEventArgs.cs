// Stand-in for Actipro's docking window event arguments.
using System;

namespace ActiproSoftware.Windows.Controls.Docking
{
  public class DockingWindowEventArgs : EventArgs
  {
    public DockingWindowEventArgs(DockingWindow window) { Window = window; }

    public DockingWindow Window { get; }
  }
}
