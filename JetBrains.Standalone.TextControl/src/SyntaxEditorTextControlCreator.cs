/*
 * Creates editor controls for the standalone text control, either a WinForms TextControlImpl or a
 * WPF control built on an Actipro SyntaxEditor, depending on the concrete parameter type the
 * caller passes. The constructor stores the shared services and chains two word-navigation actions
 * onto others. It also mirrors a private map of SyntaxEditor-based controls into the
 * running-controls list and reports each map change to the gutter manager. On the WPF path,
 * CreateTextControl builds and configures one editor, then makes a control per editor view through
 * CreateTextControlCore, adding and disposing further controls as views open and close. Both paths
 * take their scheme from GetTextControlScheme.
 */
using System; 
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ActiproSoftware.Text;
using ActiproSoftware.Windows.Controls.SyntaxEditor;
using ActiproSoftware.Windows.Controls.SyntaxEditor.Margins;
using JetBrains.ActionManagement;
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.Application.CommandProcessing;
using JetBrains.Application.DataContext;
using JetBrains.Application.Interop.NativeHook;
using JetBrains.Application.Settings;
using JetBrains.DataFlow;
using JetBrains.DocumentModel;
using JetBrains.DocumentModel.Impl;
using JetBrains.Standalone.TextControl.Internal;
using JetBrains.Standalone.TextControl.Services.Collapse;
using JetBrains.Standalone.TextControl.Services.HighlightCurrentLine;
using JetBrains.Standalone.TextControl.Services.Highlightings;
using JetBrains.Standalone.TextControl.Services.QuickInfo;
using JetBrains.Standalone.TextControl.Services.Syntax;
using JetBrains.TextControl;
using JetBrains.TextControl.Actions.Adapters;
using JetBrains.TextControl.DocumentMarkup;
using JetBrains.TextControl.impl;
using JetBrains.TextControl.Impl; 
using JetBrains.Threading;
using JetBrains.UI.CommonControls.Fonts;
using JetBrains.UI.PopupWindowManager;
using JetBrains.UI.Theming;
using JetBrains.UI.Application;
using JetBrains.UI.BulbMenu;
using JetBrains.UI.WindowManagement;
using ResharperPair = System.Collections.Generic.KeyValuePair<
           JetBrains.Standalone.TextControl.SyntaxEditorTextControl,
           ActiproSoftware.Windows.Controls.SyntaxEditor.SyntaxEditor>; 

namespace JetBrains.Standalone.TextControl
{
  /// <summary>
  /// Holds the services that are handed to each created control, plus the map that tracks
  /// SyntaxEditor-based controls.
  /// </summary>
  [ShellComponent]
  public class SyntaxEditorTextControlCreator
  { 
    /// <summary>
    /// Lifetime received by the constructor; CreateTextControlCore gives it to every
    /// SyntaxEditorTextControl, while their map entries end with the lifetime passed per call.
    /// </summary>
    private readonly Lifetime myLifetime;
    private readonly IShellLocks myShellLocks;

    /// <summary>
    /// Maps each SyntaxEditor-based control to the editor hosting it, so several keys can share one
    /// editor, one per view. WinForms controls are never added here.
    /// </summary>
    private readonly DictionaryEvents<SyntaxEditorTextControl, SyntaxEditor> myMapTextControlToSyntaxEditor;
    private readonly StandaloneTextControlSwitchingGraphicsProvider mySwitchingGraphicsProvider;
    private readonly StandaloneTextControlImmanentHighlighters myStandaloneTextControlImmanentHighlighters;
    private readonly TextControlTypingHandlers myTextControlTypingHandlers;
    private readonly StandaloneTextControlWin32Adapter myStandaloneTextControlWin32Adapter;
    private readonly DocumentChangeManager myDocumentChangeManager;
    private readonly ChangeManager myChangeManager;
    private readonly IDocumentMarkupManager myDocumentMarkupManager;
    private readonly RunningTextControls myRunningTextControls;
    private readonly IWindowsHookManager myHookman;
    private readonly SyntaxEditorTagManager myTagManager;
    private readonly SyntaxEditorGutterManager myGutterManager;
    private readonly FontsManager myFontsManager;
    private readonly IActionBarManager myActionBarManager;
    private readonly IActionManager myActionManager;
    private readonly DataContexts myDataContexts;
    private readonly ITextControlManager myTextControlManager;
    private readonly IHighlighterCustomization myHighlighterCustomization;
    private readonly DefaultTextControlSchemeManager myDefaultTextControlSchemeManager;
    private readonly ISettingsStore mySettingsStore;
    private readonly IHighlightingAttributeRegistry myHighlightingAttributeRegistry;
    private readonly ITheming myTheming;
    private readonly MainWindowPopupWindowContext myMainWindowPopupWindowContext;
    private readonly IUIApplication myEnvironment;
    private readonly JetBrains.UI.Clipboard myClipboard;
    private readonly ICommandProcessor myCommandProcessor;
    private readonly ActiproSyntaxLanguageProvider myActiproSyntaxLanguageProvider;
    private readonly BulbMenuComponent myBulbMenuComponent;

    public SyntaxEditorTextControlCreator(
      [NotNull] Lifetime lifetime,
      [NotNull] IShellLocks shellLocks,
      [NotNull] IActionBarManager actionBarManager,
      [NotNull] IActionManager actionManager,
      [NotNull] StandaloneTextControlSwitchingGraphicsProvider switchingGraphicsProvider,
      [NotNull] StandaloneTextControlImmanentHighlighters standaloneTextControlImmanentHighlighters,
      [NotNull] TextControlTypingHandlers textControlTypingHandlers,
      [NotNull] StandaloneTextControlWin32Adapter standaloneTextControlWin32Adapter,
      [NotNull] DocumentChangeManager documentChangeManager,
      [NotNull] ChangeManager changeManager,
      [NotNull] IDocumentMarkupManager documentMarkupManager,
      [NotNull] RunningTextControls runningTextControls,
      [NotNull] IWindowsHookManager hookman,
      [NotNull] SyntaxEditorTagManager tagManager,
      [NotNull] SyntaxEditorGutterManager gutterManager,
      [NotNull] FontsManager fontsManager,
      [NotNull] DataContexts dataContexts,
      [NotNull] ITextControlManager textControlManager,
      [NotNull] IHighlighterCustomization highlighterCustomization,
      [NotNull] DefaultTextControlSchemeManager defaultTextControlSchemeManager,
      [NotNull] ISettingsStore settingsStore,
      [NotNull] IHighlightingAttributeRegistry highlightingAttributeRegistry,
      [NotNull] ITheming theming,
      [NotNull] MainWindowPopupWindowContext mainWindowPopupWindowContext,
      [NotNull] IUIApplication environment,
      [NotNull] JetBrains.UI.Clipboard clipboard,
      [NotNull]  ICommandProcessor commandProcessor,
      [NotNull] ActiproSyntaxLanguageProvider actiproSyntaxLanguageProvider,
      [NotNull] BulbMenuComponent bulbMenuComponent)
    {
      // Each dependency is checked up front, so a missing service fails at construction rather
      // than when a control is created.
      if (lifetime == null) throw new ArgumentNullException("lifetime");
      if (shellLocks == null) throw new ArgumentNullException("shellLocks");
      if (actionBarManager == null) throw new ArgumentNullException("actionBarManager");
      if (actionManager == null) throw new ArgumentNullException("actionManager");
      if (switchingGraphicsProvider == null) throw new ArgumentNullException("switchingGraphicsProvider");
      if (standaloneTextControlImmanentHighlighters == null) throw new ArgumentNullException("standaloneTextControlImmanentHighlighters");
      if (textControlTypingHandlers == null) throw new ArgumentNullException("textControlTypingHandlers");
      if (standaloneTextControlWin32Adapter == null) throw new ArgumentNullException("standaloneTextControlWin32Adapter");
      if (documentChangeManager == null) throw new ArgumentNullException("documentChangeManager");
      if (changeManager == null) throw new ArgumentNullException("changeManager");
      if (documentMarkupManager == null) throw new ArgumentNullException("documentMarkupManager");
      if (runningTextControls == null) throw new ArgumentNullException("runningTextControls");
      if (hookman == null) throw new ArgumentNullException("hookman");
      if (tagManager == null) throw new ArgumentNullException("tagManager");
      if (gutterManager == null) throw new ArgumentNullException("gutterManager");
      if (fontsManager == null) throw new ArgumentNullException("fontsManager");
      if (dataContexts == null) throw new ArgumentNullException("dataContexts");
      if (textControlManager == null) throw new ArgumentNullException("textControlManager");
      if (highlighterCustomization == null) throw new ArgumentNullException("highlighterCustomization");
      if (defaultTextControlSchemeManager == null) throw new ArgumentNullException("defaultTextControlSchemeManager");
      if (settingsStore == null) throw new ArgumentNullException("settingsStore");
      if (highlightingAttributeRegistry == null) throw new ArgumentNullException("highlightingAttributeRegistry");
      if (theming == null) throw new ArgumentNullException("theming");
      if (mainWindowPopupWindowContext == null) throw new ArgumentNullException("mainWindowPopupWindowContext");
      if (environment == null) throw new ArgumentNullException("environment");
      if (clipboard == null) throw new ArgumentNullException("clipboard");
      if (commandProcessor == null) throw new ArgumentNullException("commandProcessor");
      if (actiproSyntaxLanguageProvider == null) throw new ArgumentNullException("actiproSyntaxLanguageProvider");
      if (bulbMenuComponent == null) throw new ArgumentNullException("bulbMenuComponent");

      myLifetime = lifetime;
      myShellLocks = shellLocks;
      myStandaloneTextControlImmanentHighlighters = standaloneTextControlImmanentHighlighters;
      myTextControlTypingHandlers = textControlTypingHandlers;
      myStandaloneTextControlWin32Adapter = standaloneTextControlWin32Adapter;
      myDocumentChangeManager = documentChangeManager;
      myChangeManager = changeManager;
      myDocumentMarkupManager = documentMarkupManager;
      myRunningTextControls = runningTextControls;
      myHookman = hookman;
      myTagManager = tagManager;
      myGutterManager = gutterManager;
      myFontsManager = fontsManager;
      myDataContexts = dataContexts;
      myTextControlManager = textControlManager;
      myHighlighterCustomization = highlighterCustomization;
      myDefaultTextControlSchemeManager = defaultTextControlSchemeManager;
      mySettingsStore = settingsStore;
      myHighlightingAttributeRegistry = highlightingAttributeRegistry;
      myTheming = theming;
      myActionManager = actionManager;
      myActionBarManager = actionBarManager;
      mySwitchingGraphicsProvider = switchingGraphicsProvider;
      myMainWindowPopupWindowContext = mainWindowPopupWindowContext;
      myEnvironment = environment;
      myClipboard = clipboard;
      myCommandProcessor = commandProcessor;
      myActiproSyntaxLanguageProvider = actiproSyntaxLanguageProvider;
      myBulbMenuComponent = bulbMenuComponent;

      // Built here rather than injected, so only this creator adds entries; the calls below
      // subscribe the running-controls list and the gutter manager to it.
      myMapTextControlToSyntaxEditor = new DictionaryEvents<SyntaxEditorTextControl, SyntaxEditor>("MapTextControlToSyntaxEditor");

      // Lets the word-navigation actions of the shell run the Actipro-side word moves first,
      // through ChainedActionHandler.
      ChainActions(lifetime, actionManager, "TextControl.NextWord", "WordNext");
      ChainActions(lifetime, actionManager, "TextControl.PreviousWord", "WordPrev");

      // Every key added to the map also appears in runningTextControls.TextControls and leaves it
      // when the entry's lifetime ends; AllowForeignTargetRemovals permits removals from that list
      // which did not come through this map.
      myMapTextControlToSyntaxEditor.BridgeInto(lifetime, runningTextControls.TextControls, 
        pair => pair.Key).AllowForeignTargetRemovals = true;

      // The gutter manager sees each add and remove in the map, so only SyntaxEditor-based
      // controls reach it.
      myMapTextControlToSyntaxEditor.AddRemove.Advise(lifetime, myGutterManager.AddRemoveTextControl);
    }
     

    /// <summary>
    /// Returns without doing anything when either action id is unknown or its action is not
    /// executable. The handler stays attached until the lifetime ends, and the base action is
    /// assumed to also implement IUpdatableAction.
    /// </summary>
    private void ChainActions(Lifetime lifetime, IActionManager actionManager, string baseActionId, string chainedActionId)
    {
      var baseAction = actionManager.TryGetAction(baseActionId) as IExecutableAction;
      if (baseAction == null)
        return;
      var chainedAction = actionManager.TryGetAction(chainedActionId) as IExecutableAction;
      if (chainedAction == null)
        return;

      ((IUpdatableAction)baseAction).AddHandler(lifetime, new ChainedActionHandler(chainedAction));
    }

    /// <summary>
    /// Must run inside the shell's guarded context. The result is cast through ITextControl, so
    /// asking for a TTextControl the created object does not implement throws InvalidCastException.
    /// </summary>
    [NotNull]
    public virtual TTextControl CreateTextControl<TTextControl>(Lifetime lifetime,
      [NotNull] CreateTextControlParams<TTextControl> param)
      where TTextControl : ITextControl
    {
      if (param == null) throw new ArgumentNullException("param");
      // Checks that the caller holds the shell's guarded context before any control is built.
      myShellLocks.LogAssertGuarded();
      var document = param.Document;
      var frame = param.Frame;

      // WinForms path: a TextControlImpl with its own graphics provider and scheme, without the
      // map, the gutter manager or view tracking.
      var winformsParam = param as CreateWinFormsTextControlParams;
      if (winformsParam != null)
      { 
        var graphicsProvider = mySwitchingGraphicsProvider.CreateGraphicsProvider();
        var textControlScheme = GetTextControlScheme();

        var textcontrol = new TextControlImpl(myEnvironment, document, graphicsProvider, textControlScheme, frame,
          myShellLocks, myStandaloneTextControlImmanentHighlighters, myTextControlTypingHandlers, 
          myStandaloneTextControlWin32Adapter, myDocumentChangeManager, myChangeManager, myDocumentMarkupManager, 
          myHighlighterCustomization, myDefaultTextControlSchemeManager, myHighlightingAttributeRegistry, myTheming,
          myClipboard, myCommandProcessor, myActionManager, myHookman);
        // Registered for the control's own lifetime, not for the lifetime argument of this call.
        myRunningTextControls.TextControls.Add(textcontrol.Lifetime, textcontrol);
        return (TTextControl)(ITextControl)textcontrol;
      }

      // WPF path: one JetSyntaxEditor per call, possibly hosting several views and therefore
      // several controls.
      var wpfParam = param as CreateWpfTextControlParams;
      if (wpfParam != null)
      {
        var syntaxEditor = new JetSyntaxEditor();

        // Settings are bound application-wide for this call's lifetime; each ForEachValue below
        // applies the current value at once and again on every change until that lifetime ends.
        var wordWrapSetting = mySettingsStore.BindToContextLive(lifetime, ContextRange.ApplicationWide);
        wordWrapSetting.GetValueProperty<StandaloneTextControlSettings, bool>(lifetime, x => x.WordWrap)
          .ForEachValue(lifetime, (lt, wordWrap) =>
          {
            // With wrapping on, the editor wraps at words and shows wrap glyphs; with it off, the
            // mode is None and the glyphs are hidden.
            syntaxEditor.AreWordWrapGlyphsVisible = wordWrap;
            syntaxEditor.WordWrapMode = wordWrap ? WordWrapMode.Word : WordWrapMode.None;
          });

        wordWrapSetting.GetValueProperty<StandaloneTextControlSettings, bool>(lifetime, x => x.ShowLineNumbers)
          .ForEachValue(lifetime, (lt, showLineNumbers) => syntaxEditor.IsLineNumberMarginVisible = showLineNumbers);

        wordWrapSetting.GetValueProperty<StandaloneTextControlSettings, bool>(lifetime, x => x.ShowWhitespaces)
          .ForEachValue(lifetime, (lt, showWhitespace) => syntaxEditor.IsWhitespaceVisible = showWhitespace);

        // The language is chosen from the DocumentModel document; the layer manager, current-line
        // highlighter and collapse tagger are all services obtained from it.
        var syntaxLanguage = myActiproSyntaxLanguageProvider.GetLanguage(document);
        var layerManager = syntaxLanguage.GetService<SyntaxEditorLayerManager>();

        // This flag comes from TextControlSettings rather than StandaloneTextControlSettings, and
        // the highlighter service is looked up again on each change.
        wordWrapSetting.GetValueProperty<TextControlSettings, bool>(lifetime, x => x.HighlightCurrentLine)
          .ForEachValue(lifetime, (lt, highlightCurrentLine) => syntaxLanguage.GetService<ICurrentLineHighlighter>().HighlightCurrentLine = highlightCurrentLine);

        // Region collapsing is optional: it is wired only when the language supplies this tagger.
        var collapseTagger = syntaxLanguage.GetService<ActiproCollapsedRegionTaggerProvider>();
        if (collapseTagger != null)
          collapseTagger.AttachSyntaxEditor(syntaxEditor);
   
        var hintProvider = new SyntaxEditorHintProvider();
        // Stored under its own type in the Actipro document's properties, so code holding only
        // that document can reach it; the same instance goes to the change listener below.
        syntaxEditor.Document.Properties[typeof(SyntaxEditorHintProvider)] = hintProvider;
 
        syntaxEditor.Document.Language = syntaxLanguage;

        // A one-time copy of the current text; both documents are then handed to the listener and
        // document model built next.
        syntaxEditor.Document.SetText(document.GetText());
        // Adds Actipro view margins that use the bulb menu and the main-window popup context.
        syntaxEditor.ViewMarginFactories.Add(new ActiproEditorViewMarginFactory(myShellLocks, myBulbMenuComponent, myMainWindowPopupWindowContext));

        // The listener gets both documents together with the gutter, tag, layer, hint and markup
        // services; the document model wraps both documents and that listener. Both end with this
        // call's lifetime.
        var documentModelChangeListener = new SyntaxEditorDocumentModelChangeListener(lifetime, myShellLocks, document, syntaxEditor, myGutterManager, myTagManager, layerManager, hintProvider, myDocumentMarkupManager);
        var documentModel = new SyntaxEditorTextControlDocumentModel(lifetime, myShellLocks, syntaxEditor.Document, document, documentModelChangeListener);

        // The first control is for the editor's active view; the view handlers below reuse the
        // same document, frame and document model for later views.
        var textControl = CreateTextControlCore(lifetime, document, syntaxEditor, syntaxEditor.ActiveView, frame, documentModel);
       
        // When the editor opens another view, a further control is created for it, with a map
        // entry that ends with the first control's lifetime. ExecuteOrQueue runs the work through
        // the shell locks and drops it once that lifetime has ended.
        EventHandler<TextViewEventArgs> onViewOpened = (sender, args) => myShellLocks.ExecuteOrQueue(textControl.Lifetime, "ActiproSyntaxEditor.ViewOpened", () =>
        {
          var editorView = args.View as IEditorView;
          if (editorView != null)
            CreateTextControlCore(textControl.Lifetime, document, syntaxEditor, editorView, frame, documentModel);
        });

        // Closing a view disposes the control whose EditorView is that view. FirstOrDefault yields
        // a default pair with a null Key when none matches, hence the check; the search spans all
        // map entries and matches on view identity alone.
        EventHandler<TextViewEventArgs> onViewClosed = (sender, args) => myShellLocks.ExecuteOrQueue(textControl.Lifetime, "ActiproSyntaxEditor.ViewClosed", () =>
        {
          var editorView = args.View as IEditorView;
          if (editorView != null)
          {
            var pair = myMapTextControlToSyntaxEditor.FirstOrDefault(item => item.Key.EditorView == editorView);
            if (pair.Key != null)
              pair.Key.Dispose();
          }
        });

        // Both handlers are attached now and detached when the first control's lifetime ends, so
        // no view events are handled after that.
        textControl.Lifetime.AddBracket(() => syntaxEditor.ViewOpened += onViewOpened, () => syntaxEditor.ViewOpened -= onViewOpened);
        textControl.Lifetime.AddBracket(() => syntaxEditor.ViewClosed += onViewClosed, () => syntaxEditor.ViewClosed -= onViewClosed);

        return (TTextControl)(ITextControl)textControl;
      }
      else
        throw new InvalidOperationException("Could not create the text control.");
    }

    /// <summary>
    /// Builds one control for one editor view and records it in the map under the given lifetime;
    /// the control itself receives the creator's lifetime. Each call gets a fresh scheme.
    /// </summary>
    private SyntaxEditorTextControl CreateTextControlCore(Lifetime lifetime, IDocument document, SyntaxEditor syntaxEditor, IEditorView editorView, WindowFrame frame,
      SyntaxEditorTextControlDocumentModel documentModel )
    {      
      var textControlScheme = GetTextControlScheme();

      var pair = new SyntaxEditorTextControl(myLifetime, myShellLocks, syntaxEditor, editorView, document, documentModel, textControlScheme, frame, myActionManager, myActionBarManager, myStandaloneTextControlWin32Adapter, myDocumentChangeManager, myChangeManager, myHookman, myDocumentMarkupManager, myDataContexts, myTextControlManager, myMainWindowPopupWindowContext, myDefaultTextControlSchemeManager, myHighlighterCustomization, myEnvironment);
       myMapTextControlToSyntaxEditor.Add(lifetime, new ResharperPair(pair, syntaxEditor));
      return pair;
    }

    /// <summary>
    /// Builds a new scheme on every call: black text on white in the default code font as read at
    /// call time, with current-line highlighting and read-only both turned on.
    /// </summary>
    private TextControlScheme GetTextControlScheme()
    {
      var background = Color.White;
      var foreground = Color.Black;
      var fontAttrs = FontAttributesUtil.FromFont(myFontsManager.DefaultCodeFont.Value);
      var textAttributes = new TextAttributes(fontAttrs, foreground, background, Effect.EMPTY);

      var textControlScheme = new TextControlScheme(textAttributes,
                                                    Color.Black, 8, true, false)
      {
        HighlightCurrentLine = true,
        ReadOnly = true,
      };
      return textControlScheme;
    }

    /// <summary>
    /// Gives a chained action first claim on a base action: when the chained action reports itself
    /// available it runs, otherwise the base action's next handler does.
    /// </summary>
    private class ChainedActionHandler : IActionHandler
    {
      /// <summary>
      /// Set once in the constructor and cast to IUpdatableAction at each use.
      /// </summary>
      private readonly IExecutableAction myChainedAction = null;

      public ChainedActionHandler(IExecutableAction chainedAction)
      {
        myChainedAction = chainedAction;
      }
      /// <summary>
      /// Reports available as soon as the chained action does; otherwise defers to the next
      /// handler, and with none it reports unavailable.
      /// </summary>
      public bool Update(IDataContext context, ActionPresentation presentation, DelegateUpdate nextUpdate)
      {
        if (((IUpdatableAction)myChainedAction).Update(context))
          return true;

        if (nextUpdate != null)
          return nextUpdate();

        return false;
      }

      public void Execute(IDataContext context, DelegateExecute nextExecute)
      {
        // Availability is checked again at execution time rather than relying on the last Update.
        // When the chained action runs, the next handlers are skipped; when it cannot, control
        // passes to nextExecute if one was given.
        if (((IUpdatableAction)myChainedAction).Update(context))
        {
          myChainedAction.Execute(context);
          return;
        }
        if (nextExecute != null)
          nextExecute();
      }
    }
  }
}
