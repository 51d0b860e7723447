/*
 * Builds Actipro-backed frames for top-level tool windows, giving each new frame the shell locks,
 * docking manager and themed icon manager captured at construction.
 */
using JetBrains.Application;
using JetBrains.Application.Threading;
using JetBrains.DataFlow;
using ActiproSoftware.Windows.Controls.Docking;
using JetBrains.UI.Icons;
using JetBrains.UI.ToolWindowManagement;

namespace JetBrains.Standalone.TabWell.ToolWindowManagement
{
  /// <summary>
  /// Supplies Actipro-backed frames for top-level tool windows.
  /// </summary>
  [ShellComponent]
  public class ActiProTopLevelToolWindowFrameFactory : TopLevelToolWindowFrameFactory
  {
    /// <summary>
    /// Also passed to the base constructor, and kept here so that each frame created below can
    /// receive it.
    /// </summary>
    private readonly IShellLocks myLocks;    
    private readonly IThemedIconManager myThemedIconManager;
    /// <summary>
    /// Every frame from this factory gets this same instance, so all of them dock into one Actipro
    /// manager.
    /// </summary>
    private readonly Standalone.TabWell.StdApplicationUI.Docking.ActiProDockingManager myDockingManager;

    public ActiProTopLevelToolWindowFrameFactory(Lifetime lifetime, IShellLocks locks, Standalone.TabWell.StdApplicationUI.Docking.ActiProDockingManager dockingManager, IThemedIconManager themedIconManager) : base(lifetime, locks)
    {
      myLocks = locks;      
      myThemedIconManager = themedIconManager;      
      myDockingManager = dockingManager;
    }

    public override TopLevelToolWindowFrameBase CreateTopLevelFrame(Lifetime lifetime, ToolWindowDescriptor toolWindowDescriptor)
    {
        // Passes the per-call lifetime rather than the factory's constructor lifetime, so each
        // frame can be scoped separately.
        return new ActiProToolWindowFrame(lifetime, myLocks, myDockingManager, toolWindowDescriptor, myThemedIconManager);
    }

    /// <summary>
    /// Always false, so no tool window is reported as requiring a frame.
    /// </summary>
    public override bool IsFrameRequired(ToolWindowDescriptor toolWindowDescriptor)
    {            
      return false;
    }
  }
  
}
