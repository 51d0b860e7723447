/*
 * Adapts a SyntaxEditorTextControl to ITextControlWindow by republishing the control's keyboard
 * and mouse signals as its own and tracking keyboard focus within the control's visual element. A
 * focus change is first written to an unguarded property, which then flows into a read-only,
 * lock-guarded IsFocused property. IsVisibleOnScreen is bound to the OR of that focus value and
 * the frame's own on-screen state. All signals, properties and bindings are tied to the text
 * control's lifetime, and the WPF focus handler is detached when that lifetime ends.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.Application.DataContext;
using JetBrains.Application.Interop.NativeHook;
using JetBrains.DataFlow;
using JetBrains.UI;
using JetBrains.UI.PopupWindowManager;
using JetBrains.UI.RichText;
using JetBrains.UI.Tooltips;
using JetBrains.UI.WindowManagement;
using JetBrains.TextControl;
using JetBrains.TextControl.DataContext;
using JetBrains.Threading;
using JetBrains.UI.Avalon.Tooltips;
using JetBrains.Util;
using DataContexts = JetBrains.Application.DataContext.DataContexts;
using ReadonlyToken = JetBrains.DataFlow.StandardPreconditions.ReadonlyToken;
using JetBrains.Standalone.TextControl.TextControl;
using JetBrains.Application.Threading;

namespace JetBrains.Standalone.TextControl
{
    internal class SyntaxEditorTextControlWindow : ITextControlWindow
    {

    /// <summary>
    /// Given to EnsureReadonly on the guarded properties and passed on every write and binding into
    /// them, so only holders of this token can set them.
    /// </summary>
    private static readonly ReadonlyToken ReadonlyToken = new ReadonlyToken("TextControlWindowBase");
    private readonly SyntaxEditorTextControl myTextControl;
    private readonly DataContexts myDataContexts;
    private readonly WindowFrame myFrame;
    private readonly IWindowsHookManager myHookman;
    /// <summary>
    /// Written only by the focus event handler; callers see its value only through the flow into
    /// myIsFocusedGuarded.
    /// </summary>
    private readonly IProperty<bool> myIsFocusedUnguarded;
    private readonly IProperty<bool> myIsFocusedGuarded;
    private readonly IProperty<bool> myIsVisibleOrFocusedGuarded;
    private readonly ISignal<EventArgs<ITextControl>> myKeyboard;
    private readonly ISignal<TextControlMouseEventArgs> myMouseDown;
    private readonly ISignal<TextControlMouseEventArgs> myMouseMove;
    private readonly ISignal<TextControlMouseEventArgs> myMouseUp;

    public SyntaxEditorTextControlWindow(
      [NotNull] SyntaxEditorTextControl textControl,
      [NotNull] IShellLocks locks,
      [NotNull] DataContexts dataContexts,
      [NotNull] WindowFrame frame,
      [NotNull] IWindowsHookManager hookman
    )
    {
      // Every argument is checked before any property, signal or subscription is created, so a
      // null argument throws without leaving anything attached.
      if (textControl == null) throw new ArgumentNullException("textControl");
      if (locks == null) throw new ArgumentNullException("locks");
      if (dataContexts == null) throw new ArgumentNullException("dataContexts");
      if (frame == null) throw new ArgumentNullException("frame");
      if (hookman == null) throw new ArgumentNullException("hookman");

      myTextControl = textControl;
      myDataContexts = dataContexts;
      myFrame = frame;
      myHookman = hookman;

      myIsFocusedUnguarded = new Property<bool>("ActiProTextControlWindow::IsFocused.Unguarded");
      // Without the token this property cannot be set from outside, and EnsureGuarded wraps it
      // with the shell locks.
      myIsFocusedGuarded = new Property<bool>(textControl.Lifetime, "ActiProTextControlWindow::IsFocused").EnsureReadonly(ReadonlyToken).EnsureGuarded(locks);
      myIsVisibleOrFocusedGuarded = new Property<bool>(textControl.Lifetime, "ActiProTextControlWindow::IsVisibleOrFocused").EnsureReadonly(ReadonlyToken).EnsureGuarded(locks);

      myKeyboard = new Signal<EventArgs<ITextControl>>(textControl.Lifetime, "ActiProTextControlWindow::Keyboard");
      myMouseDown = new Signal<TextControlMouseEventArgs>(textControl.Lifetime, "ActiProTextControlWindow::MouseDown");
      myMouseMove = new Signal<TextControlMouseEventArgs>(textControl.Lifetime, "ActiProTextControlWindow::MouseMove");
      myMouseUp = new Signal<TextControlMouseEventArgs>(textControl.Lifetime, "ActiProTextControlWindow::MouseUp");

      // we must use EventArgs directly, because ISignal<> is not contravariant
      ISignalEx.FlowInto(textControl.Keyboard, textControl.Lifetime, myKeyboard);
      ISignalEx.FlowInto(textControl.MouseDown, textControl.Lifetime, myMouseDown);
      ISignalEx.FlowInto(textControl.MouseMove, textControl.Lifetime, myMouseMove);
      ISignalEx.FlowInto(textControl.MouseUp, textControl.Lifetime, myMouseUp);

      // When the text control's lifetime terminates, this action detaches the focus handler that
      // SubscribeToTextControlEvent attaches.
      textControl.Lifetime.AddAction(UnSubscribeToTextControlEvent);

      // The shell locks are passed as IThreading, because the subscription needs their Dispatcher
      // and ReentrancyGuard.
      SubscribeToTextControlEvent(locks);
    }

    private FrameworkElement MyElement
    {
      get { return myTextControl.VisualElement; }
    }

    [SuppressMessage("ReSharper", "UnusedParameter.Local")]
    private void OnGetJetTooltip(object sender, GetJetTooltipEventArgs argsTooltipForAvalon)
    {
      argsTooltipForAvalon.Handled = true;

      var text = new RichText("Hint!!!");
      var absoluteRect = new Rect(0, 0, MyElement.ActualWidth, MyElement.ActualHeight);
      var tooltipInfo = new TooltipInfo(text, absoluteRect);

      argsTooltipForAvalon.SetTooltip(MyElement, tooltipInfo);
    }

    private void SubscribeToTextControlEvent([NotNull] IThreading invocator)
    {
      // Recomputes IsVisibleOnScreen from the two inputs using OR: for example, an unfocused
      // control in a frame that is on screen gives true, and only false with false gives false.
      PropertyBinding.Create2(myTextControl.Lifetime, myIsFocusedGuarded, myFrame.IsVisibleOnScreen, myIsVisibleOrFocusedGuarded, (α, β) => α || β, ReadonlyToken);

      // Throws unless the caller is on the dispatcher thread.
      invocator.Dispatcher.AssertAccess();
      // When the dispatcher prohibits async behaviour, the unguarded value flows straight into the
      // guarded one; otherwise the flow goes through the reentrancy guard.
      if (invocator.Dispatcher.IsAsyncBehaviorProhibited)
        myIsFocusedUnguarded.FlowIntoReadonly(myTextControl.Lifetime, myIsFocusedGuarded, ReadonlyToken);
      else
        myIsFocusedUnguarded.FlowIntoGuarded_NoReplay(myTextControl.Lifetime, myIsFocusedGuarded, invocator.ReentrancyGuard, ReadonlyToken, false);

      // Must stay paired with the removal in UnSubscribeToTextControlEvent, or the element keeps a
      // reference to this window after the lifetime ends.
      MyElement.IsKeyboardFocusWithinChanged += Element_OnIsKeyboardFocusWithinChanged;
    }

    private void UnSubscribeToTextControlEvent()
    {
      MyElement.IsKeyboardFocusWithinChanged -= Element_OnIsKeyboardFocusWithinChanged;
    }

    private void Element_OnIsKeyboardFocusWithinChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
      var isKeyboardFocusWithin = (bool)e.NewValue;
      // This single write is what reaches IsFocused and, through the OR binding,
      // IsVisibleOnScreen.
      myIsFocusedUnguarded.SetValue(isKeyboardFocusWithin, ReadonlyToken);

      var debugInfo = MyElement.Tag as TextControlDebugInfo;
      // The selection data context lives only for the duration of this lookup. The result is null
      // whenever that context holds no SyntaxEditorTextControl.
      var textControl = Lifetimes.Using(lt => myDataContexts.CreateOnSelection(lt).GetData(DataConstants.TEXT_CONTROL) as SyntaxEditorTextControl);
      // Logging happens only when the element's Tag is a TextControlDebugInfo.
      if (debugInfo != null) debugInfo.LogFocusState(isKeyboardFocusWithin, textControl == null ? null : textControl.VisualElement);
    }

    public IAnchoringRect CreateViewportAnchor([NotNull] Lifetime lifetime)
    {
      // A disposed control gets a static anchor over an empty Rect instead of one that tracks
      // MyElement.
      if (myTextControl.IsDisposed)
        return new StaticAnchoringRect(lifetime, new Rect());
      return new AvalonAnchoringRect(lifetime, MyElement, myHookman);
    }

    public void Focus()
    {
      MyElement.Focus();
    }

    public void Show()
    {
      // Showing only fires the frame's switch request; it does not focus the element.
      myFrame.SwitchToFrameRequested.Fire();
    }

    [NotNull]
    public WindowFrame Frame
    {
      get { return myFrame; }
    }

    [NotNull]
    public IProperty<bool> IsFocused
    {
      // Callers get the guarded, read-only property, never the unguarded one that the event
      // handler writes.
      get { return myIsFocusedGuarded; }
    }

    [NotNull]
    public IProperty<bool> IsVisibleOnScreen
    {
      // Returns the OR binding, so a focused control counts as visible even when the frame reports
      // that it is not on screen.
      get { return myIsVisibleOrFocusedGuarded; }
    }

    [NotNull]
    public ISignal<EventArgs<ITextControl>> Keyboard
    {
      get { return myKeyboard; }
    }

    [NotNull]
    public ISignal<TextControlMouseEventArgs> MouseDown
    {
      get { return myMouseDown; }
    }

    [NotNull]
    public ISignal<TextControlMouseEventArgs> MouseMove
    {
      get { return myMouseMove; }
    }

    [NotNull]
    public ISignal<TextControlMouseEventArgs> MouseUp
    {
      get { return myMouseUp; }
    }

    [NotNull]
    public ITextControl TextControl
    {
      get { return myTextControl; }
    }
  }
}
