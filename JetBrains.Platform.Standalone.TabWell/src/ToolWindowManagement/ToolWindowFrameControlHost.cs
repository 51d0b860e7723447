/*
 * Hosts a docking tool window's content and lets a switcher key open the Actipro switcher even
 * when nothing has keyboard focus. On key-up the switcher is closed once neither Alt nor Ctrl is
 * held. The switcher's key check and key handling are non-public and are called through
 * reflection. If a method is missing or its call throws, the error is logged and a flag turns that
 * path off for this host; IsSwitcherKey then compares the four public key gestures instead.
 */
namespace JetBrains.Standalone.TabWell.ToolWindowManagement
{
  using System;
  using System.Reflection;
  using System.Windows.Input;
  using ActiproSoftware.Windows.Controls;
  using ActiproSoftware.Windows.Controls.Docking;
  using ActiproSoftware.Windows.Controls.Docking.Switching;
  using JetBrains.Annotations;
  using JetBrains.Util.Logging;

  public class ToolWindowFrameControlHost : PixelSnapper
  {
    /// <summary>
    /// Its DockSite supplies the switcher; when there is no DockSite or no switcher, key events
    /// only pass through to the base handlers.
    /// </summary>
    private readonly DockingWindow myToolWindow;

    private bool mySwitcherIsActivationKeyReflectionFailed;
    private bool mySwitcherOpenReflectionFailed;

    public ToolWindowFrameControlHost([NotNull] DockingWindow toolWindow)
    {
      if (toolWindow == null) throw new ArgumentNullException("toolWindow");
      myToolWindow = toolWindow;

      Cursor = Cursors.Arrow;
    }

    protected override void OnPreviewKeyDown(KeyEventArgs args)
    {
      // Acts only while no element has keyboard focus; once the ProcessKeyDown lookup or call has
      // failed, this host never opens the switcher again.
      if (Keyboard.FocusedElement == null && !mySwitcherOpenReflectionFailed)
      {
        var switcher = myToolWindow.DockSite?.Switcher;

        if (switcher != null && !switcher.IsOpen)
        {
          bool isSwitcherKey = IsSwitcherKey(switcher, args);
          if (isSwitcherKey)
          {
            MethodInfo openSwitcherMethod = switcher.GetType().GetMethod("ProcessKeyDown", BindingFlags.NonPublic | BindingFlags.Instance);
            if (openSwitcherMethod == null)
            {
              Logger.LogError("Failed to find Switcher.ProcessKeyDown method.");
              mySwitcherOpenReflectionFailed = true;
            }
            else
            {
              try
              {
                // Passes the DockSite and the event args; if the switcher marks the args handled,
                // the base handling below is skipped.
                openSwitcherMethod.Invoke(switcher, new object[] {myToolWindow.DockSite, args});
              }
              catch (Exception e)
              {
                Logger.LogException("Switcher.ProcessKeyDown invocation failed.", e);
                mySwitcherOpenReflectionFailed = true;
              }
            }
          }
        }
      }

      if (!args.Handled)
      {
        base.OnPreviewKeyDown(args);
      }
    }

    protected override void OnPreviewKeyUp(KeyEventArgs args)
    {
      var switcher = myToolWindow.DockSite?.Switcher;
      // For example, releasing Ctrl after Ctrl+Tab leaves no Alt or Ctrl modifier, so the open
      // switcher is closed.
      if (switcher != null && switcher.IsOpen && (Keyboard.Modifiers & (ModifierKeys.Alt | ModifierKeys.Control)) == 0)
      {
        switcher.Close();
      }
    }

    private bool IsSwitcherKey(Switcher switcher, KeyEventArgs args)
    {
      // The switcher's own activation check is used first; after it has failed once, only the
      // gesture comparison below is used.
      if (!mySwitcherIsActivationKeyReflectionFailed)
      {
        MethodInfo isActivationKeyMethod = switcher.GetType().GetMethod("IsActivationKey", BindingFlags.NonPublic | BindingFlags.Instance);
        if (isActivationKeyMethod == null)
        {
          Logger.LogError("Failed to find Switcher.IsActivationKey method.");
          mySwitcherIsActivationKeyReflectionFailed = true;
        }
        else
        {
          try
          {
            return (bool) isActivationKeyMethod.Invoke(switcher, new object[] {args});
          }
          catch (Exception e)
          {
            Logger.LogException("Switcher.IsActivationKey invocation failed.", e);
            mySwitcherIsActivationKeyReflectionFailed = true;
          }
        }
      }

      ModifierKeys modifiers = Keyboard.Modifiers;
      // When Alt is held, WPF reports Key.System and puts the real key in SystemKey, so Alt-based
      // gestures still compare correctly.
      Key key = args.Key == Key.System ? args.SystemKey : args.Key;

      // Key and modifiers must both exactly match one of the non-null gestures; for example,
      // Ctrl+Shift+Tab does not match a Ctrl+Tab gesture.
      return switcher.SelectNextDocumentKeyGesture != null &&
             switcher.SelectNextDocumentKeyGesture.Key == key && switcher.SelectNextDocumentKeyGesture.Modifiers == modifiers ||
             switcher.SelectNextToolWindowKeyGesture != null &&
             switcher.SelectNextToolWindowKeyGesture.Key == key && switcher.SelectNextToolWindowKeyGesture.Modifiers == modifiers ||
             switcher.SelectPreviousDocumentKeyGesture != null &&
             switcher.SelectPreviousDocumentKeyGesture.Key == key && switcher.SelectPreviousDocumentKeyGesture.Modifiers == modifiers ||
             switcher.SelectPreviousToolWindowKeyGesture != null &&
             switcher.SelectPreviousToolWindowKeyGesture.Key == key && switcher.SelectPreviousToolWindowKeyGesture.Modifiers == modifiers;
    }
  }
}
