// Stand-in for the platform's update asked of a tree browser: its kind, and whether it is done at once.
using System;
using JetBrains.CommonControls;

namespace JetBrains.IDE.TreeBrowser
{
  public class UpdateEventArgs : EventArgs
  {
    public UpdateEventArgs(UpdateKind kind, bool immediate)
    {
      Kind = kind;
      Immediate = immediate;
    }

    public UpdateKind Kind { get; }

    public bool Immediate { get; }
  }
}
