/*
 * Connects a tool window frame to a docking manager. The constructor creates the framed tool
 * window. For that window's lifetime, the frame's control, title and icon are pushed into it, and
 * Visible and Active are derived back from it. Show and Close pass the framed window to the
 * docking manager.
 */
using System.CodeDom.Compiler;
using System.Linq;
using ActiproSoftware.Windows.Controls.Docking;
using JetBrains.Application;
using JetBrains.DataFlow;
using JetBrains.UI;
using JetBrains.UI.CrossFramework;
using JetBrains.UI.Icons;
using JetBrains.UI.ToolWindowManagement;
using JetBrains.Util;
using JetBrains.Threading;
using JetBrains.Standalone.TabWell.StdApplicationUI.Docking;

namespace JetBrains.Standalone.TabWell.ToolWindowManagement
{
  public class ActiProToolWindowFrame : TopLevelToolWindowFrameBase
  {
    private readonly ITabWellDockingManager myDockingManager;
    private readonly FramedToolWindow myFramedToolWindow;

    public ActiProToolWindowFrame(Lifetime parentLifetime, IThreading locks, ITabWellDockingManager dockingManager, ToolWindowDescriptor toolWindowDescriptor, IThemedIconManager themedIconManager)
      : base(parentLifetime, locks)
    {
      myDockingManager = dockingManager;

      myFramedToolWindow = dockingManager.CreateToolWindow(parentLifetime, toolWindowDescriptor);
      var windowLifetime = myFramedToolWindow.Lifetime;

      var tw_icon = toolWindowDescriptor.Icon;
      if (tw_icon != null)
        themedIconManager.Icons[tw_icon].LiveImageSource.FlowInto(windowLifetime, myFramedToolWindow.ImageSource);

      myCurrentControl.Change.Advise(windowLifetime, (args) =>
      {
        var newcontrol = args.GetNewOrNull<EitherControl>();
        // A null new control clears the window's content.
        myFramedToolWindow.Content = newcontrol == null ? null : newcontrol.Element;
      });

      // A null title is shown as an empty string.
      myTitle.Change.Advise_HasNew(windowLifetime, (args) => { myFramedToolWindow.Title = args.New ?? string.Empty; });

      myFramedToolWindow.Frame.IsVisibleOnScreen.FlowInto(windowLifetime, Visible);

      // Active is true only while the frame is visible and the manager's active window is this
      // framed tool window.
      dockingManager.ActiveWindow.Compose(windowLifetime, Visible).FlowInto(windowLifetime, Active,
        pair => pair.Second && myFramedToolWindow.Equals(pair.First));
    }

    public override void Show(bool activate = true)
    {
      myDockingManager.ShowWindow(myFramedToolWindow, activate);
    }

    public override void Close()
    {
      myDockingManager.CloseWindow(myFramedToolWindow);
    }

    public override void DumpState(IndentedTextWriter tw)
    {
      base.DumpState(tw);
      myFramedToolWindow.DumpState(tw);
    }
  }
}
