/*
 * Wraps an Actipro SyntaxEditor and its editor view as a text control. It exposes caret,
 * selection, scrolling, coordinates, window and keyboard/mouse signals, all bound to one nested
 * lifetime. The constructor validates its arguments, defines that lifetime, registers cleanup,
 * applies the scheme and wires key handling. Under the shell read lock it then builds the helper
 * objects, registers with the change manager and attaches the error stripe. Document changes come
 * back through Execute, which collects caret, selection and visible-area effects into a
 * TextControlChange. StartChange scopes nest, so only the outermost one fires what was collected.
 */
namespace JetBrains.Standalone.TextControl.TextControl
{
  using System;
  using System.Linq;
  using System.Text;
  using System.Windows;
  using System.Windows.Input;
  using System.Windows.Media;

  using ActiproSoftware.Windows.Controls.SyntaxEditor;

  using JetBrains.Application;
  using JetBrains.Application.changes;
  using JetBrains.Application.DataContext;
  using JetBrains.Application.Interop.NativeHook;
  using JetBrains.Application.Threading;
  using JetBrains.DataFlow;
  using JetBrains.DocumentModel;
  using JetBrains.DocumentModel.Impl;
  using JetBrains.Standalone.TextControl.TextControl.Internal;
  using JetBrains.Threading;
  using JetBrains.UI.ActionSystem.ActionBar;
  using JetBrains.UI.Application;
  using JetBrains.UI.Avalon;
  using JetBrains.UI.Components.Fonts;
  using JetBrains.UI.PopupWindowManager;
  using JetBrains.UI.WindowManagement;
  using JetBrains.Util;
  using JetBrains.Util.dataStructures.TypedIntrinsics;
  using JetBrains.Util.Logging;
  using JetBrains.ActionManagement;
  using JetBrains.TextControl;
  using JetBrains.TextControl.Actions.Adapters;
  using JetBrains.TextControl.Coords;
  using JetBrains.TextControl.DataContext;
  using JetBrains.Standalone.TabWell.StdApplicationUI.Docking;
  using JetBrains.TextControl.DocumentMarkup;
  using JetBrains.TextControl.ErrorStripe;
  using JetBrains.TextControl.Impl;
  using Keys = System.Windows.Forms.Keys;
  using JetBrains.Application.UI.Components;
  using JetBrains.Application.UI.Actions.ActionManager;
  using JetBrains.Annotations;

  /// <summary>
  /// Implements IWpfTextControl on top of a SyntaxEditor and gets per-instance user data storage
  /// from UserDataHolder.
  /// </summary>
  public class SyntaxEditorTextControl : UserDataHolder, IWpfTextControl
  {
    /// <summary>
    /// Key combinations that the preview handler swallows when neither the Win32 adapter nor an
    /// action shortcut took them, so they never reach the editor's own key handling.
    /// </summary>
    private static readonly Keys[] DisabledKeys = new[] { Keys.W | Keys.Control | Keys.Shift  };

    /// <summary>
    /// Nested in the lifetime passed to the constructor; terminating it, through Dispose or through
    /// the outer lifetime, runs every AddAction and AddBracket cleanup registered on Lifetime.
    /// </summary>
    private readonly LifetimeDefinition myLifetimeDefinition;

    private readonly SyntaxEditor mySyntaxEditor;
    
    private readonly IEditorView myEditorView;

    private readonly IDocument myDocument;
    private readonly IShellLocks myShellLocks;
    private readonly IActionManager myActionManager;
    private readonly StandaloneTextControlWin32Adapter myStandaloneTextControlWin32Adapter;
    private readonly DocumentChangeManager myDocumentChangeManager;

    private TextControlScheme myScheme;

    /// <summary>
    /// Non-null only while a change is being collected: inside the outermost StartChange scope, or
    /// during the body of Execute.
    /// </summary>
    private TextControlChange myCurrentChange;

    private readonly SyntaxEditorTextControlDocumentModel myDocumentModel;
    private readonly ITextControlCoords myCoords;
    private readonly ITextControlCaret myCaret;
    private readonly ITextControlScrolling myScrolling;
    private readonly ITextControlSelection mySelection;
    private readonly SyntaxEditorTextControlWindow myTextControlWindow;

    /// <summary>
    /// Fired on every KeyDown and KeyUp of the visual element that reaches the bubbling handlers;
    /// bound to Lifetime like the mouse signals below.
    /// </summary>
    private readonly Signal<EventArgs<ITextControl>> myKeyboard;

    /// <summary>
    /// Exposed through the internal MouseDown, MouseMove and MouseUp properties; created on
    /// Lifetime so subscriptions end with this control.
    /// </summary>
    private readonly Signal<TextControlMouseEventArgs> myMouseDown;
    private readonly Signal<TextControlMouseEventArgs> myMouseMove;
    private readonly Signal<TextControlMouseEventArgs> myMouseUp;
    private readonly ChangeManager myChangeManager;

    public SyntaxEditorTextControl(
      [NotNull] Lifetime lifetime, 
      [NotNull] IShellLocks shellLocks,
      [NotNull] SyntaxEditor syntaxEditor,
      [NotNull] IEditorView editorView,
      [NotNull] IDocument document,
      [NotNull] SyntaxEditorTextControlDocumentModel documentModel,
      [NotNull] TextControlScheme scheme,
      [NotNull] WindowFrame frame,
      [NotNull] IActionManager actionManager,
      [NotNull] IActionBarManager actionBarManager,
      [NotNull] StandaloneTextControlWin32Adapter standaloneTextControlWin32Adapter,
      [NotNull] DocumentChangeManager documentChangeManager,
      [NotNull] ChangeManager changeManager, 
      [NotNull] IWindowsHookManager hookman,
      [NotNull] IDocumentMarkupManager documentMarkupManager,
      [NotNull] DataContexts dataContexts,
      [NotNull] MainWindowPopupWindowContext mainWindowPopupWindowContext, 
      [NotNull] DefaultTextControlSchemeManager defaultTextControlSchemeManager,
      [NotNull] IHighlighterCustomization highlighterCustomization, 
      [NotNull] IUIApplication environment
      )
    {
      // The NotNull annotations are only hints, so each argument is checked here and rejected with
      // an ArgumentNullException naming it.
      if (lifetime == null)
        throw new ArgumentNullException("lifetime");
      if (shellLocks == null)
        throw new ArgumentNullException("shellLocks");
      if (syntaxEditor == null)
        throw new ArgumentNullException("syntaxEditor");
      if (editorView == null)
        throw new ArgumentNullException("editorView");
      if (document == null)
        throw new ArgumentNullException("document");
      if (documentModel == null)
        throw new ArgumentNullException("documentModel");
      if (scheme == null)
        throw new ArgumentNullException("scheme");
      if (frame == null)
        throw new ArgumentNullException("frame");
      if (actionManager == null)
        throw new ArgumentNullException("actionManager");
      if (actionBarManager == null)
        throw new ArgumentNullException("actionBarManager");
      if (standaloneTextControlWin32Adapter == null)
        throw new ArgumentNullException("standaloneTextControlWin32Adapter");
      if (documentChangeManager == null)
        throw new ArgumentNullException("documentChangeManager");
      if (changeManager == null)
        throw new ArgumentNullException("changeManager");
      if (hookman == null)
        throw new ArgumentNullException("hookman");
      if (documentMarkupManager == null)
        throw new ArgumentNullException("documentMarkupManager");
      if (dataContexts == null)
        throw new ArgumentNullException("dataContexts");
      if (mainWindowPopupWindowContext == null)
        throw new ArgumentNullException("mainWindowPopupWindowContext");
      if (defaultTextControlSchemeManager == null)
        throw new ArgumentNullException("defaultTextControlSchemeManager");
      if (highlighterCustomization == null)
        throw new ArgumentNullException("highlighterCustomization");
      if (environment == null)
        throw new ArgumentNullException("environment");


      // Must be defined before anything that uses the Lifetime property, such as the signals,
      // InitDisposes and the key brackets below.
      myLifetimeDefinition = lifetime.Define("ActiproSyntaxEditorTextControl").EnsureEverTerminated_FreeThreaded("ActiproSyntaxEditorTextControl");
      myShellLocks = shellLocks;
      myShellLocks.LogAssertGuarded();

      mySyntaxEditor = syntaxEditor;
      myEditorView = editorView;
      myDocument = document;

      myActionManager = actionManager;
      myStandaloneTextControlWin32Adapter = standaloneTextControlWin32Adapter;
      myDocumentChangeManager = documentChangeManager;
      myDocumentModel = documentModel;
      myChangeManager = changeManager;

      // Created before InitMouseAndKeyboard because its KeyDown and KeyUp handlers fire
      // myKeyboard.
      myKeyboard = new Signal<EventArgs<ITextControl>>(Lifetime, "ActiProTextControl::Keyboard");
      myMouseDown = new Signal<TextControlMouseEventArgs>(Lifetime, "ActiProTextControl::MouseDown");
      myMouseMove = new Signal<TextControlMouseEventArgs>(Lifetime, "ActiProTextControl::MouseMove");
      myMouseUp = new Signal<TextControlMouseEventArgs>(Lifetime, "ActiProTextControl::MouseUp");
      // Disposal actions are registered before any other lifetime-bound work in this constructor.
      InitDisposes();
      // Stores the scheme as well as applying it, so later assignments to Scheme compare against
      // this one.
      ApplyScheme(myScheme = scheme);
      InitMouseAndKeyboard();

      TextControlDebugInfo debug;

      // The helper objects and registrations below are built while the shell read lock is held.
      using (myShellLocks.UsingReadLock())
      {
        // The debug info, keyed by the document moniker, is kept in the element's Tag;
        // ExtractVisualTree prints the Tag of SyntaxEditor elements when it logs.
        debug = new TextControlDebugInfo(document.Moniker, VisualElement);
        VisualElement.Tag = debug;

        actionBarManager.AttachPopupMenuToAvalonElement(Lifetime, VisualElement, "SyntaxEditorContextMenu", myShellLocks);
        // While the focus is in the editor, the context of an action run from a key or a menu holds this text control.
        mySyntaxEditor.AddDataRule(Lifetime, "SyntaxEditorTextControl", TextControlDataConstants.TEXT_CONTROL, (ITextControl) this);
        // As a registered change provider with a dependency on the document change manager, this
        // control has Execute called with the change map after document changes.
        changeManager.RegisterChangeProvider(Lifetime, this);
        changeManager.AddDependency(Lifetime, this, documentChangeManager);
        myCoords = new TextControlCoords(new SyntaxEditorTextControlCoordinateConversion(this));
        myCaret = new SyntaxEditorTextControlCaret(this, shellLocks);
        myScrolling = new SyntaxEditorTextControlScrolling(this, shellLocks);
        mySelection = new SyntaxEditorTextControlSelection(this, shellLocks);

        myTextControlWindow = new SyntaxEditorTextControlWindow(this, shellLocks, dataContexts, frame, hookman);

        InitErrorStripe(documentMarkupManager, changeManager, defaultTextControlSchemeManager, highlighterCustomization, mainWindowPopupWindowContext, hookman, environment);
      }

      // Registered under its own type in the view's properties, so code holding only the editor
      // view can find this text control.
      editorView.Properties.Add(typeof(SyntaxEditorTextControl), this);
    }

    private void InitDisposes()
    {
      // Raises BeforeDispose when the lifetime terminates; the event starts with an empty
      // delegate, so raising it needs no null check.
      Lifetime.AddAction(() => BeforeDispose(this, new EventArgs<ITextControl>(this)));

      Lifetime.AddAction(() =>
                             {
                               // Set during termination, so Dispose called afterwards, or after
                               // the outer lifetime ended, does nothing.
                               IsDisposed = true;
                             });
    }

    private void InitErrorStripe(IDocumentMarkupManager documentMarkupManager, ChangeManager changeManager, DefaultTextControlSchemeManager defaultTextControlSchemeManager, IHighlighterCustomization highlighterCustomization, MainWindowPopupWindowContext mainWindowPopupWindowContext, IWindowsHookManager windowsHookManager, IUIApplication environment)
    {
      // The stripe control and its document both live on Lifetime; the indicator starts at NONE
      // until something sets another state.
      var errorStripe = new SyntaxEditorErrorStripeControl(Lifetime, myShellLocks, windowsHookManager, mainWindowPopupWindowContext, environment.Theming);
      var document = new SyntaxEditorErrorStripeDocument(Lifetime, this, myShellLocks, documentMarkupManager, changeManager, defaultTextControlSchemeManager, highlighterCustomization);
      document.IndicatorState.Value = JetBrains.TextControl.ErrorStripeIndicatorState.NONE;
      errorStripe.BindToDocument(Lifetime, document);

      // The stripe is hosted only if the view has an ActiproEditorViewErrorStripeMargin; otherwise
      // it is created and bound but not shown.
      var margin = myEditorView.Margins.FirstOrDefault(m => m is ActiproEditorViewErrorStripeMargin) as ActiproEditorViewErrorStripeMargin;

      if (margin != null)
      {
        margin.VisualElement = errorStripe;

        // The margin's parent panel is collapsed while there are no markers and shown once there
        // is at least one. For example, markers going from 0 to 3 make it Visible. If the parent
        // is not a UIElement, its visibility is left alone.
        var marginPanel = VisualTreeHelper.GetParent(margin) as UIElement;

        if (marginPanel != null)
          document.DocumentMarkers.Change.Advise_NewNotNull(myLifetimeDefinition.Lifetime, args => marginPanel.Visibility = (args.New != null) && (args.New.Count > 0) ? Visibility.Visible : Visibility.Collapsed);
      }

      // Forces a first refresh so the stripe reflects the current markers without waiting for a
      // change.
      errorStripe.InvalidateErrorStripe();
    }

    private void InitMouseAndKeyboard()
    {
      // Checks run in this order: the Win32 adapter, then an action manager shortcut, then
      // DisabledKeys, and the first that handles the key stops the rest. Because this runs in the
      // preview phase, a handled key never reaches SyntaxEditor. For example, Ctrl+Shift+W with no
      // bound shortcut falls through to DisabledKeys and is marked handled.
      KeyEventHandler onPreviewKeyDown = (sender, args) =>
      {
        // Folds the WPF key and its modifiers into one WinForms Keys value, the form that the
        // adapter, the action manager and DisabledKeys all use.
        Keys winformKeys = KeyHelper.ToWinFormKeys(args.Key, args.KeyboardDevice.Modifiers);

        args.Handled = myStandaloneTextControlWin32Adapter.ProcessKey(winformKeys);

        if (args.Handled)
          return;

        args.Handled = myActionManager.ExecuteShortcut(winformKeys, true);

        if (args.Handled)
          return;

        if (DisabledKeys.Any(disabledKey => disabledKey == winformKeys))
          args.Handled = true;
      };
      // AddBracket subscribes now and unsubscribes when the lifetime terminates, so the handler
      // never outlives this control.
      Lifetime.AddBracket(() => VisualElement.PreviewKeyDown += onPreviewKeyDown, () => VisualElement.PreviewKeyDown -= onPreviewKeyDown);

      // The same handler serves both KeyDown and KeyUp; a KeyDown marked handled in the preview
      // phase is not routed here.
      KeyEventHandler onKeyboard = (sender, args) => myKeyboard.Fire(new EventArgs<ITextControl>(this));
      Lifetime.AddBracket(() => VisualElement.KeyDown += onKeyboard, () => VisualElement.KeyDown -= onKeyboard);
      Lifetime.AddBracket(() => VisualElement.KeyUp += onKeyboard, () => VisualElement.KeyUp -= onKeyboard);
    }

    private void ApplyScheme(TextControlScheme scheme)
    {
      // The read-only flag lives on the Actipro document, and the IsReadOnly property reads it
      // back from there.
      SyntaxEditor.Document.IsReadOnly = scheme.ReadOnly;

      EitherFont font = FontAttributesUtil.ToFont(scheme.Attributes.FontAttributes);
      font.ApplyTo(SyntaxEditor);
    }

    public SyntaxEditor SyntaxEditor
    {
      get
      {
        return mySyntaxEditor;
      }
    }

    public IEditorView EditorView
    {
      get
      {
        return myEditorView;
      }
    }

    public FrameworkElement VisualElement
    {
      get
      {
        return myEditorView.VisualElement;
      }
    }


    /// <summary>
    /// Terminating the lifetime raises BeforeDispose and sets IsDisposed, so repeated calls do
    /// nothing.
    /// </summary>
    public void Dispose()
    {
      if (!IsDisposed)
        myLifetimeDefinition.Terminate();
    }

    /// <summary>
    /// Null outside a change scope; callers inside a StartChange scope or Execute add their caret,
    /// selection or visible-area changes to it.
    /// </summary>
    internal TextControlChange CurrentChange
    {
      get { return myCurrentChange; }
    }

    /// <summary>
    /// Returns a scope that must be disposed. If no change is open, it opens one and fires it on
    /// dispose; a nested call joins the open change. For example, an inner StartChange inside an
    /// outer one finds myCurrentChange non-null and does not fire it.
    /// </summary>
    internal IDisposable StartChange()
    {
      return new MyChanger(this);
    }

    private void InitiateChange()
    {
      myCurrentChange = new TextControlChange(this);
    }

    /// <summary>
    /// Fires only if something was recorded, then clears the field so the next StartChange opens a
    /// fresh change.
    /// </summary>
    private void FinishChange()
    {
      myCurrentChange.FireIfNotEmpty(myChangeManager);
      myCurrentChange = null;
    }

    /// <summary>
    /// Reacts only to a DocumentChange from the document change manager that targets this control's
    /// document; any other map yields null.
    /// </summary>
    public object Execute(IChangeMap changeMap)
    {
      var change = changeMap.GetChange<DocumentChange>(myDocumentChangeManager);

      if (change != null && change.Document == myDocument)
      {
        // Opened directly rather than through MyChanger, so any StartChange scope opened while the
        // document model updates joins this change without firing it; the change is returned
        // instead of fired.
        InitiateChange();

        myDocumentModel.DocumentChanged(change);

        // Returns the change only if the caret, selection or visible area was affected; an edit
        // that touched none of them yields null.
        var result = myCurrentChange.CaretChange == null && myCurrentChange.SelectionChange == null && myCurrentChange.VisibleAreaChange == null ? null : myCurrentChange;

        // Cleared before returning so a later StartChange opens a new change instead of joining
        // this one.
        myCurrentChange = null;

        return result;
      }

      return null;
    }

    /// <summary>
    /// Starts at NONE; the explicit ITextControl implementation below reads and writes its Value.
    /// </summary>
    public readonly IProperty<ErrorStripeIndicatorState> ErrorStripeIndicatorState = new Property<ErrorStripeIndicatorState>("ErrorStripeIndicatorState", JetBrains.TextControl.ErrorStripeIndicatorState.NONE);

    public ITextControlCaret Caret
    {
      get
      {
        return myCaret;
      }
    }

    public ITextControlCoords Coords
    {
      get
      {
        return myCoords;
      }
    }

    public Lifetime Lifetime
    {
      get
      {
        return myLifetimeDefinition.Lifetime;
      }
    }

    public IDocument Document
    {
      get
      {
        return myDocument;
      }
    }

    ErrorStripeIndicatorState ITextControl.ErrorStripeIndicatorState
    {
      get { return ErrorStripeIndicatorState.Value; }
      set { ErrorStripeIndicatorState.Value = value; }
    }

    public bool IsDisposed
    {
      get;
      private set;
    }

    public bool IsReadOnly
    {
      get { return SyntaxEditor.Document.IsReadOnly; }
    }

    public TextControlScheme Scheme
    {
      get
      {
        return myScheme;
      }

      set
      {
        // Reapplies the scheme only when a different scheme is assigned; assigning the current one
        // does nothing.
        if (value != myScheme)
        {
          myScheme = value;
          ApplyScheme(myScheme);
        }
      }
    }

    public ITextControlScrolling Scrolling
    {
      get
      {
        return myScrolling;
      }
    }

    public ITextControlSelection Selection
    {
      get
      {
        return mySelection;
      }
    }

    public ITextControlWindow Window
    {
      get
      {
        return myTextControlWindow;
      }
    }

    public event EventHandler<EventArgs<ITextControl>> BeforeDispose = delegate { };

    /// <summary>
    /// Returns the SyntaxEditor itself, whereas VisualElement returns the editor view's element.
    /// </summary>
    UIElement IWpfTextControl.Element
    {
      get { return mySyntaxEditor; }
    }

    internal Signal<EventArgs<ITextControl>> Keyboard
    {
      get { return myKeyboard; }
    }

    internal Signal<TextControlMouseEventArgs> MouseDown
    {
      get { return myMouseDown; }
    }

    internal Signal<TextControlMouseEventArgs> MouseMove
    {
      get { return myMouseMove; }
    }

    internal Signal<TextControlMouseEventArgs> MouseUp
    {
      get { return myMouseUp; }
    }

    /// <summary>
    /// Hit-tests a screen point. Hits on text or virtual space give that line and character; any
    /// other hit type falls back to the current caret position.
    /// </summary>
    internal TextControlLineColumn ComponentPointToVisual(Point componentPosition)
    {
      // The screen point is converted into the editor's own coordinates before hit testing.
      IHitTestResult result = mySyntaxEditor.HitTest(((Visual)mySyntaxEditor).PointFromScreen(componentPosition));

      switch (result.Type)
      {
        case HitTestResultType.VirtualSpace:
        case HitTestResultType.CharacterText:
        case HitTestResultType.VirtualSpaceCharacterText:
        case HitTestResultType.ViewMarginVirtualSpace:
          var textPositionBounds = result.Position;
          return new TextControlLineColumn((Int32<TextControlLine>)textPositionBounds.Line, (Int32<TextControlColumn>)result.Position.Character);
        default:
          return myCaret.PositionValue.ToTextControlLineColumn();
      }
    }

    /// <summary>
    /// Maps a text-area point to screen coordinates. If the editor is not in a presentation source,
    /// it returns the primary screen's centre, for example (960, 540) on a 1920x1080 screen.
    /// </summary>
    internal Point ControlToScreen(Point point)
    {
      if (PresentationSource.FromVisual(mySyntaxEditor) == null)
        return new Point(SystemParameters.PrimaryScreenWidth / 2, SystemParameters.PrimaryScreenHeight / 2);

      // Moves from text-area to view coordinates first. If PointToScreen then throws, the visual
      // trees are logged and this view-local point is returned.
      var transformed = myEditorView.TransformFromTextArea(point);
      
      try
      {
        return VisualElement.PointToScreen(transformed);
      }
      catch (InvalidOperationException invalidOperationException)
      {
        LogInvalidOperationException(invalidOperationException);
      }

      return transformed;
    }

    /// <summary>
    /// Maps a screen point into control coordinates. If the element is not in a presentation
    /// source, it returns the centre of its content bounds, or (0, 0) when those bounds hold NaN or
    /// infinite values.
    /// </summary>
    internal Point ScreenToControl(Point point)
    {
      if (PresentationSource.FromVisual(VisualElement) == null)
      {
        var contentBounds = VisualTreeHelper.GetContentBounds(VisualElement);
        return contentBounds.IsNanOrInf() ? new Point() : contentBounds.GetCenter();
      }

      // If PointFromScreen throws, the exception is logged and this transformed point is returned
      // unconverted.
      var pointFromScreen = myEditorView.TransformToTextArea(point);
      
      try
      {
        return VisualElement.PointFromScreen(pointFromScreen);
      }
      catch (InvalidOperationException invalidOperationException)
      {
        LogInvalidOperationException(invalidOperationException);
      }

      return pointFromScreen;
    }


    /// <summary>
    /// Logs the ancestor chain of this editor next to that of the keyboard-focused element, so the
    /// two can be compared.
    /// </summary>
    private void LogInvalidOperationException(InvalidOperationException invalidOperationException)
    {
      var sb = new StringBuilder();
      sb.AppendFormat("Curent text control: {0}", ExtractVisualTree(mySyntaxEditor));
      sb.AppendLine();

      var focusedElement = System.Windows.Input.Keyboard.FocusedElement as DependencyObject;
      sb.AppendFormat("Focused text control: {0}", ExtractVisualTree(focusedElement));
      sb.AppendLine();

      var logMessage = sb.ToString();

      Logger.LogException(logMessage, invalidOperationException);
    }

    /// <summary>
    /// Walks from the element up through its visual parents, writing "=&gt; TypeName" for each. A
    /// SyntaxEditor also gets its Tag between parenthesis lines. A null start yields "null".
    /// </summary>
    private static string ExtractVisualTree(DependencyObject focusedElement)
    {
      if (focusedElement == null)
        return "null";
      var sb = new StringBuilder();
      for (; focusedElement != null; focusedElement = VisualTreeHelper.GetParent(focusedElement))
      {
        sb.AppendFormat("=> {0}", focusedElement.GetType().Name);

        var syntaxEditor = focusedElement as SyntaxEditor;
        if (syntaxEditor != null)
        {
          sb.AppendLine("(");
          sb.Append(syntaxEditor.Tag);
          sb.AppendLine(")");
        }
      }
      return sb.ToString();
    }

    /// <summary>
    /// Opens a change only if none is open, and remembers in myDoFinish whether it did, so only the
    /// outermost scope fires on dispose.
    /// </summary>
    private class MyChanger : IDisposable
    {
      private readonly SyntaxEditorTextControl myTextControl;
      private readonly bool myDoFinish;

      public MyChanger(SyntaxEditorTextControl textControl)
      {
        myTextControl = textControl;

        if (myTextControl.myCurrentChange == null)
        {
          myTextControl.InitiateChange();
          myDoFinish = true;
        }
        else
        {
          myDoFinish = false;
        }
      }

      public void Dispose()
      {
        if (myDoFinish)
          myTextControl.FinishChange();
      }
    }
  }
}
