using System;

namespace JetBrains.Standalone.Shell.ActionManagement
{
  /// <summary>
  /// A mouse button and what happened to it, as the mouse actions are bound.
  /// </summary>
  [Flags]
  public enum MouseEvents
  {
    XButton1 = 1,
    XButton2 = 2,
    Pressed = 0x100
  }
}
