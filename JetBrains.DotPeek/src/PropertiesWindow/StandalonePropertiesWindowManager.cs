/*
 * Replaces the default properties window manager with a shell component that always reports itself
 * available. Showing the window is queued on the threading service under the component's lifetime.
 * The queued work finds the Properties tool window class, makes sure the control of its active
 * instance exists, and then shows it.
 */
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.Application.Components;
using JetBrains.Application.Parts;
using JetBrains.Application.UI.PropertiesWindow;
using JetBrains.Application.UI.ToolWindowManagement;
using JetBrains.Lifetimes;
using JetBrains.Application.Threading;

namespace JetBrains.DotPeek.PropertiesWindow
{
  [ShellComponent(Instantiation.DemandAnyThreadSafe)]
  public class StandalonePropertiesWindowManager : DefaultPropertiesWindowManager
  {
    private Lifetime myLifetime;
    private ILazy<ToolWindowManager> myToolWindowManagerLazy;
    private IThreading myThreadingLazy;

    #region Constructors

    public StandalonePropertiesWindowManager(
      Lifetime lifetime,
      [NotNull] ILazy<ToolWindowManager> myToolWindowManager,
      [NotNull] IThreading myThreading)
    {
      myLifetime = lifetime;
      myToolWindowManagerLazy = myToolWindowManager;
      myThreadingLazy = myThreading;
    }

    #endregion
    #region Implementation

    public override bool IsAvailable()
    {
      return true;
    }

    public override void ShowPropertiesWindow()
    {
      // The work is queued, so a caller on any thread returns at once. Because it is tied to
      // myLifetime, the action is dropped once the component's lifetime ends.
      myThreadingLazy.Queue(myLifetime, "ActivatePropertiesToolWindow", () =>
      {
        // The lazy tool window manager is resolved inside the queued action, not in the
        // constructor.
        var @class = myToolWindowManagerLazy.GetValueSync().Classes.GetItem<PropertiesToolWindowDescriptor>();
        // The null-conditional skips control creation when the class has no active instance yet.
        // The control is created before Show is called.
        @class.ActiveInstance.Value?.EnsureControlCreated();
        @class.Show(true);
      });
    }

    #endregion
  }
}
