using System;

namespace JetBrains.DotPeek.ToolWindowManagement
{
  public partial class DotPeekToolWindowManager
  {
    /// <summary>
    /// The layout saved when the main window last closed is loaded once, when the window is first
    /// activated: by then the tool windows have their frames.
    /// </summary>
    private void OnActivated(object sender, EventArgs args)
    {
      if (myLayoutLoaded) return;
      myLayoutLoaded = true;
      myLayoutManager.LoadLayout();
    }
  }
}
