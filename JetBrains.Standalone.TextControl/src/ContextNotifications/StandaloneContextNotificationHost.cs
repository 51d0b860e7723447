/*
 * Attaches context notifications to every Actipro-based text control and tracks which of them was
 * focused last. For each SyntaxEditorTextControl, the constructor creates a
 * StandaloneContextNotificationManager and then publishes this host into the control's shared
 * Context for as long as the control lives. The manager listens on that Context, so creating it
 * first means its subscription is ready when the host is set. CurrentView follows the last-focused
 * editor and lets each manager show its notification only in that view.
 */
using ActiproSoftware.Windows.Controls.SyntaxEditor;
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.Application.DataContext;
using JetBrains.Application.Settings;
using JetBrains.DataFlow;
using JetBrains.Threading;
using JetBrains.UI;
using JetBrains.UI.ContextNotifications;
using JetBrains.UI.SrcView.ContextNotifications;
using JetBrains.TextControl;
using JetBrains.TextControl.DataContext;
using JetBrains.ActionManagement;
using JetBrains.Util;
using JetBrains.Util.Logging;
using JetBrains.Util.Special;
using JetBrains.Standalone.TextControl.TextControl;
using Point = System.Windows.Point;
using JetBrains.Application.UI.Actions.ActionManager;

namespace JetBrains.Standalone.TextControl.ContextNotifications
{
  [ShellComponent]
  internal sealed class StandaloneContextNotificationHost : ContextNotificationHostBase
  {
    public IFeaturePartsContainer Container { get; private set; }
    public IProperty<IEditorView> CurrentView { get; private set; }

    public StandaloneContextNotificationHost([NotNull] Lifetime lifetime, [NotNull] IThreading threading,
      [NotNull] ISettingsStore settingsStore, [NotNull] IActionManager actionManager,
      IFeaturePartsContainer container,
      ITextControlManager textControlManager) : base(lifetime, threading, settingsStore, actionManager)
    {
      Container = container;
      // Written only by the focus handler below, and lives as long as the component.
      CurrentView = new Property<IEditorView>(lifetime, "CurrentView");

      // The callback runs for each text control, and textControlLifetime ends when that control
      // goes away; controls of other types are skipped.
      textControlManager.TextControls.ForEachItem(lifetime, (textControlLifetime, control) =>
      {
        var textControl = control as SyntaxEditorTextControl;
        if (textControl != null)
        {
          var context = GetShellContext(textControl);
          // Created before the bracket so its WhenNotNull subscription on the Context already
          // exists when SetComponent fills the property.
          new StandaloneContextNotificationManager(textControlLifetime, textControl);
          // The first action runs now and ReleaseComponent runs when the control's lifetime ends,
          // keeping the Context's reference count balanced.
          textControlLifetime.AddBracket(() =>
          {
            context.SetComponent(this);
          },
          context.ReleaseComponent);
        }
      });

      // A focus change to nothing, or to a control that is not a SyntaxEditorTextControl, clears
      // CurrentView, so no manager shows its notification.
      textControlManager.LastFocusedTextControl.Change.Advise(lifetime, args =>
      {
        if (args.HasNew)
        {
          var control = args.New as SyntaxEditorTextControl;
          if (control != null)
          {
            CurrentView.SetValue(control.EditorView);
            return;
          }
        }
        CurrentView.SetValue(null);
      });
    }

    /// <summary>
    /// The last task may be removed only when the data context carries a text control.
    /// </summary>
    protected override bool CanRemoveLastTask([NotNull] IDataContext context)
    {
      return context.TextControl() != null;
    }

    // Context

    private static readonly Key<Context> ourKeyContext = new Key<Context>("StandaloneContextNotificationHost.Context");

    /// <summary>
    /// The first call creates the Context and stores it in the control's data under ourKeyContext;
    /// later calls, including the manager's, get that same instance.
    /// </summary>
    public static Context GetShellContext(SyntaxEditorTextControl textControl)
    {
      return textControl.GetOrCreateData(ourKeyContext, () => new Context());
    }

    /// <summary>
    /// Reference-counted holder of the host for one text control; only its own methods can write
    /// the Component property.
    /// </summary>
    public class Context
    {
      private const string ContextComponentTokenName = "StandaloneBackgroundTaskSubscriber.Context.Component";
      /// <summary>
      /// Component is made read-only with this token, so SetValue succeeds only when the token is
      /// passed, which only SetComponent and ReleaseComponent do.
      /// </summary>
      readonly StandardPreconditions.ReadonlyToken myReadonlyToken = new StandardPreconditions.ReadonlyToken(ContextComponentTokenName);
      private readonly Property<StandaloneContextNotificationHost> myComponent;
      /// <summary>
      /// Number of SetComponent calls not yet matched by ReleaseComponent.
      /// </summary>
      private int myRefCount;

      public Context()
      {
        myComponent = new Property<StandaloneContextNotificationHost>(ContextComponentTokenName).EnsureReadonly(myReadonlyToken);
      }

      public Property<StandaloneContextNotificationHost> Component
      {
        get { return myComponent; }
      }

      /// <summary>
      /// Example: two SetComponent calls give a count of 2; the first ReleaseComponent leaves it at
      /// 1 with the host still set, and the second clears it.
      /// </summary>
      public void SetComponent(StandaloneContextNotificationHost component)
      {
        Component.SetValue(component, myReadonlyToken);
        myRefCount++;
      }

      public void ReleaseComponent()
      {
        if (--myRefCount == 0)
          Component.SetValue(null, myReadonlyToken);
      }
    }
  }
}
