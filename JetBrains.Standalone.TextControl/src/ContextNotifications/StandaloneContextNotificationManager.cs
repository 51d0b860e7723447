/*
 * Shows the host's notification control inside one editor view. A ContentControl sits on a
 * dedicated adornment layer; when the shared Context gets a host, the host's control becomes its
 * content, and it is visible only while the host's CurrentView is this view. On each text area
 * layout, the notification's width is set to the viewport width. Handlers are detached when the
 * view closes or the lifetime ends.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using ActiproSoftware.Text.Utility;
using ActiproSoftware.Windows.Controls.SyntaxEditor;
using ActiproSoftware.Windows.Controls.SyntaxEditor.Adornments;
using JetBrains.DataFlow;
using JetBrains.UI.ContextNotifications;
using JetBrains.UI.SrcView.ContextNotifications;
using JetBrains.Util;
using JetBrains.Util.Logging;
using JetBrains.Util.Special;
using JetBrains.Standalone.TextControl.TextControl;

namespace JetBrains.Standalone.TextControl.ContextNotifications
{
  internal class StandaloneContextNotificationManager
  {
    private readonly IEditorView myEditorView;
    private readonly ContentControl myControl;
    private const string LayerKey = "BackgroundOperationAdornmentLayer";
    /// <summary>
    /// Ordered after the text foreground and caret layers, so notifications are drawn above both.
    /// </summary>
    private static readonly AdornmentLayerDefinition ourLayerDefinition = new AdornmentLayerDefinition(LayerKey,
      new Ordering(AdornmentLayerDefinitions.TextForeground.Key, OrderPlacement.After),
      new Ordering(AdornmentLayerDefinitions.Caret.Key, OrderPlacement.After)
    );

    internal StandaloneContextNotificationManager(Lifetime lifetime, SyntaxEditorTextControl textControl)
    {
      myEditorView = textControl.EditorView;
      var context = StandaloneContextNotificationHost.GetShellContext(textControl);
      // Subscribe runs each time Component becomes non-null, with a lifetime that ends when the
      // value changes again.
      context.Component.WhenNotNull(lifetime, Subscribe);

      myControl = new ContentControl();
      var adornmentLayer = myEditorView.GetAdornmentLayer(ourLayerDefinition);
      // Placed at the layer's origin (0,0), with this manager as the adornment's tag.
      adornmentLayer.AddAdornment(myControl, new Point(), this);

      // The closing action detaches the handlers at lifetime end; it can also run from the Closed
      // event first, and removing a handler that is already gone has no effect.
      lifetime.AddBracket(() =>
      {
        myEditorView.Closed += OnTextViewClosed;
        myEditorView.TextAreaLayout += OnTextViewViewportWidthChanged;
      }, OnTextViewClosed);
    }

    private void Subscribe(Lifetime lifetime, StandaloneContextNotificationHost host)
    {
      // A new notification control replaces the content each time a host arrives.
      myControl.Content = host.CreateControl(host.Container);
      host.CurrentView.Change.Advise(lifetime,
        args =>
        {
          // Example: when focus moves to another editor, New is that other view, so this control
          // collapses; it shows again when this view is focused.
          myControl.Visibility = args.HasNew && args.New == myEditorView ? Visibility.Visible : Visibility.Collapsed;
        });
    }

    private void OnTextViewViewportWidthChanged(object sender, EventArgs e)
    {
      // Only content of type ContextNotificationControl is resized.
      var target = myControl.IfNotNull(control=> control.Content as ContextNotificationControl);
      if (target != null)
        target.Width = myEditorView.TextAreaViewportBounds.Width;
    }

    private void OnTextViewClosed(object sender, EventArgs e)
    {
      OnTextViewClosed();
    }

    private void OnTextViewClosed()
    {
      // Exceptions while detaching are logged and not rethrown to the event or lifetime caller.
      try
      {
        myEditorView.Closed -= OnTextViewClosed;
        myEditorView.TextAreaLayout -= OnTextViewViewportWidthChanged;
        if (myControl != null)
          myControl.DataContext = null;
      }
      catch (Exception exception)
      {
        Logger.LogException(exception);
      }
    }
  }
}
