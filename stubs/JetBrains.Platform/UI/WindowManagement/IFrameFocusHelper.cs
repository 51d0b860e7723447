// Stand-in for the platform's frame focus helper: keeps the active window frame across a nested action.
using System;

namespace JetBrains.UI.WindowManagement
{
  public interface IFrameFocusHelper
  {
    void KeepCurrentFrame(Action nested);
  }
}
