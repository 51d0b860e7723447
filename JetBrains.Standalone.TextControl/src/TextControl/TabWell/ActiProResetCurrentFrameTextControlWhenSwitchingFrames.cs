/*
 * Clears the shared current-frame text control when the active docking window moves away from it.
 * When ActiveWindow changes to a new value, a task is queued under the read lock; it keeps the
 * current control if that control is focused or its frame matches the now-active window, and
 * otherwise sets it to null. When the active window becomes empty, the control is cleared at once.
 */
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.Application.Threading;
using JetBrains.DataFlow;
using JetBrains.Standalone.TabWell.StdApplicationUI.Docking;
using JetBrains.TextControl.Impl;
using JetBrains.Threading;

namespace JetBrains.Standalone.TextControl.TextControl.TabWell
{
  [ShellComponent]
  public class ActiProResetCurrentFrameTextControlWhenSwitchingFrames
  {
    public ActiProResetCurrentFrameTextControlWhenSwitchingFrames(Lifetime lifetime,
                                                                  [NotNull] TextControlProperties textControlProperties,
                                                                  [NotNull] IShellLocks threading,
                                                                  [NotNull] ITabWellDockingManager dockingManager)
    {
      dockingManager.ActiveWindow.Change.Advise(lifetime, (args) =>
        {
          if (args.HasNew)
          {
            // The queued task reads ActiveWindow.Value when it runs, not the value carried by this
            // change event, and it is bound to lifetime.
            threading.ExecuteOrQueueReadLock(lifetime, "UpdateCurrentFrameTextControl", () =>
              {
                var textControl = textControlProperties.CurrentFrameTextControl.Value;
                if (textControl == null)
                {
                  return;
                }
                if (textControl.Window.IsFocused.Value)
                {
                  return;
                }
                var window = dockingManager.ActiveWindow.Value;
                if (window != null && window.Frame == textControl.Window.Frame)
                {
                  return;
                }
                textControlProperties.CurrentFrameTextControl.Value = null;
              });
          }
          else
          {
            threading.LogAssertGuarded();
            textControlProperties.CurrentFrameTextControl.Value = null;
          }
        });
    }
  }
}
