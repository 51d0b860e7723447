/*
 * Creates text controls for documents, either a WinForms TextControlImpl or a WPF control backed
 * by an Actipro SyntaxEditor, depending on the runtime type of the creation parameters. The
 * constructor chains two word-navigation actions to other actions and bridges an internal map of
 * WPF text controls into the shared running text controls collection, whose additions and removals
 * also reach the gutter manager. On the WPF path, CreateTextControl sets up a guarded editor
 * lifetime, live settings bindings, language services and a copy of the document text. It then
 * builds one text control for the active view and one more for each view opened later, disposing a
 * view's control when that view closes. All text controls of one editor share its SyntaxEditor and
 * document model, and each is recorded in the map only for the editor's lifetime.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using ActiproSoftware.Windows.Controls.SyntaxEditor;
using ActiproSoftware.Windows.Controls.SyntaxEditor.Margins;
using JetBrains.ActionManagement;
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.Application.changes;
using JetBrains.Application.CommandProcessing;
using JetBrains.Application.DataContext;
using JetBrains.Application.Interop.NativeHook;
using JetBrains.Application.Settings;
using JetBrains.DataFlow;
using JetBrains.DocumentModel;
using JetBrains.DocumentModel.Impl;
using JetBrains.Standalone.TextControl.Internal;
using JetBrains.Standalone.TextControl.TextControl.Internal;
using JetBrains.Standalone.TextControl.Services.Collapse;
using JetBrains.Standalone.TextControl.Services.HighlightCurrentLine;
using JetBrains.Standalone.TextControl.Services.Highlightings;
using JetBrains.Standalone.TextControl.Services.QuickInfo;
using JetBrains.Standalone.TextControl.Services.Syntax;
using JetBrains.Threading;
using JetBrains.TextControl;
using JetBrains.TextControl.Actions.Adapters;
using JetBrains.TextControl.DocumentMarkup;
using JetBrains.TextControl.Graphics;
using JetBrains.TextControl.Impl;
using JetBrains.UI;
using JetBrains.UI.ActionSystem.ActionBar;
using JetBrains.UI.ActionsRevised;
using JetBrains.UI.ActionsRevised.Loader;
using JetBrains.UI.Application;
using JetBrains.UI.BulbMenu;
using JetBrains.UI.Icons;
using JetBrains.UI.PopupWindowManager;
using JetBrains.UI.RichText;
using JetBrains.UI.ToolWindowManagement;
using JetBrains.UI.Theming;
using JetBrains.UI.WindowManagement;
using JetBrains.UI.Components.Fonts;
using JetBrains.Util;
using JetBrains.Application.Threading;
using IShellLocks = JetBrains.Application.Threading.IShellLocks;
using JetBrains.Util.dataStructures;
using JetBrains.Application.BuildScript.Application.Zones;
using ActiproSoftware.Text.Implementation;
using ActiproSoftware.Text;
using JetBrains.Application.UI.Components;
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.Actions.ActionManager;

namespace JetBrains.Standalone.TextControl.TextControl
{
  [ShellComponent]
  public class SyntaxEditorTextControlCreator
  {
    /// <summary>
    /// Component lifetime: each WPF editor's guarded lifetime is nested under it, and every
    /// SyntaxEditorTextControl is constructed with it rather than with the editor lifetime.
    /// </summary>
    private readonly Lifetime myLifetime;
    private readonly IShellLocks myShellLocks;
    /// <summary>
    /// Used only on the WinForms path, where each new control gets its own graphics provider from
    /// it.
    /// </summary>
    private readonly StandaloneTextControlSwitchingGraphicsProvider mySwitchingGraphicsProvider;
    [NotNull] private readonly StandaloneTextControlImmanentHighlighters myStandaloneTextControlImmanentHighlighters;
    [NotNull] private readonly TextControlTypingHandlers myTextControlTypingHandlers;
    [NotNull] private readonly StandaloneTextControlWin32Adapter myStandaloneTextControlWin32Adapter;
    [NotNull] private readonly DocumentChangeManager myDocumentChangeManager;
    [NotNull] private readonly ChangeManager myChangeManager;
    [NotNull] private readonly IDocumentMarkupManager myDocumentMarkupManager;
    [NotNull] private readonly RunningTextControls myRunningTextControls;
    [NotNull] private readonly IWindowsHookManager myHookman;
    [NotNull] private readonly SyntaxEditorTagManager myTagManager;
    [NotNull] private readonly SyntaxEditorGutterManager myGutterManager;
    [NotNull] private readonly FontsManager myFontsManager;
    [NotNull] private readonly IActionBarManager myActionBarManager;
    [NotNull] private readonly IActionManager myActionManager;
    [NotNull] private readonly DataContexts myDataContexts;
    [NotNull] private readonly IHighlighterCustomization myHighlighterCustomization;
    [NotNull] private readonly DefaultTextControlSchemeManager myDefaultTextControlSchemeManager;
    [NotNull] private readonly ISettingsStore mySettingsStore;
    [NotNull] private readonly IHighlightingAttributeRegistry myHighlightingAttributeRegistry;
    [NotNull] private readonly ITheming myTheming;
    [NotNull] private readonly MainWindowPopupWindowContext myMainWindowPopupWindowContext;
    [NotNull] private readonly IUIApplication myEnvironment;
    [NotNull] private readonly JetBrains.UI.Clipboard myClipboard;
    [NotNull] private readonly ICommandProcessor myCommandProcessor;
    [NotNull] private readonly ActiproSyntaxLanguageProvider myActiproSyntaxLanguageProvider;
    [NotNull] private readonly BulbMenuComponent myBulbMenuComponent;
    /// <summary>
    /// Pairs each SyntaxEditorTextControl with the SyntaxEditor it wraps; several controls, one per
    /// editor view, can share one SyntaxEditor. Entries are added with the editor lifetime, so they
    /// drop out when that editor's lifetime ends.
    /// </summary>
    private readonly DictionaryEvents<SyntaxEditorTextControl, SyntaxEditor> myMapTextControlToSyntaxEditor =
      new DictionaryEvents<SyntaxEditorTextControl, SyntaxEditor>("MapTextControlToSyntaxEditor");

    /// <summary>
    /// Rejects any null dependency with ArgumentNullException before anything is stored, then wires
    /// the action chains and the map bridges for the component lifetime.
    /// </summary>
    public SyntaxEditorTextControlCreator([NotNull] Lifetime lifetime, [NotNull] IShellLocks shellLocks,
                                          [NotNull] IActionBarManager actionBarManager, [NotNull] IActionManager actionManager,
                                          [NotNull] StandaloneTextControlSwitchingGraphicsProvider switchingGraphicsProvider,
                                          [NotNull] StandaloneTextControlImmanentHighlighters standaloneTextControlImmanentHighlighters,
                                          [NotNull] TextControlTypingHandlers textControlTypingHandlers,
                                          [NotNull] StandaloneTextControlWin32Adapter standaloneTextControlWin32Adapter,
                                          [NotNull] DocumentChangeManager documentChangeManager, [NotNull] ChangeManager changeManager,
                                          [NotNull] IDocumentMarkupManager documentMarkupManager,
                                          [NotNull] RunningTextControls runningTextControls, [NotNull] IWindowsHookManager hookman,
                                          [NotNull] SyntaxEditorTagManager tagManager, [NotNull] SyntaxEditorGutterManager gutterManager,
                                          [NotNull] FontsManager fontsManager, [NotNull] DataContexts dataContexts,
                                          [NotNull] IHighlighterCustomization highlighterCustomization,
                                          [NotNull] DefaultTextControlSchemeManager defaultTextControlSchemeManager,
                                          [NotNull] ISettingsStore settingsStore,
                                          [NotNull] IHighlightingAttributeRegistry highlightingAttributeRegistry, [NotNull] ITheming theming,
                                          [NotNull] MainWindowPopupWindowContext mainWindowPopupWindowContext, [NotNull] IUIApplication environment,
                                          [NotNull] JetBrains.UI.Clipboard clipboard, [NotNull] ICommandProcessor commandProcessor,
                                          [NotNull] ActiproSyntaxLanguageProvider actiproSyntaxLanguageProvider,
                                          [NotNull] BulbMenuComponent bulbMenuComponent)
    {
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
      // If both actions exist, running the first id runs the second in its place; if either id is
      // not registered, nothing is chained.
      ChainActions(lifetime, actionManager, "TextControl.NextWord", "WordNext");
      ChainActions(lifetime, actionManager, "TextControl.PreviousWord", "WordPrev");
      // Every text control added to the map is mirrored into the running text controls collection,
      // keyed by the pair's text control, for as long as the bridge lifetime lasts.
      myMapTextControlToSyntaxEditor
        .BridgeInto(lifetime, runningTextControls.TextControls, pair => pair.Key)
        .AllowForeignTargetRemovals = true;
      // The gutter manager is told of each addition to and removal from the map.
      myMapTextControlToSyntaxEditor.AddRemove.Advise(lifetime, myGutterManager.AddRemoveTextControl);
    }

    /// <summary>
    /// Builds a text control for param.Document in param.Frame and casts it to TTextControl. The
    /// shell locks are expected to be guarded when this is called, which is asserted and logged.
    /// The unguarded lifetime is used only on the WPF path. Parameters of any type other than the
    /// WinForms or WPF ones end in InvalidOperationException.
    /// </summary>
    [NotNull]
    public virtual TTextControl CreateTextControl<TTextControl>(Lifetime unguardedLifetime,
                                                                [NotNull] CreateTextControlParams<TTextControl> param)
      where TTextControl : ITextControl
    {
      if (param == null) throw new ArgumentNullException("param");

      myShellLocks.LogAssertGuarded();

      var document = param.Document;
      var frame = param.Frame;

      // Create WinForms control
      var textControlParams = param as CreateWinFormsTextControlParams;
      // WinForms path: each control gets a new graphics provider and a new scheme, and
      // unguardedLifetime plays no part.
      if (textControlParams != null)
      {
        var editorGraphicsProvider = mySwitchingGraphicsProvider.CreateGraphicsProvider();
        var textControlScheme = GetTextControlScheme();
        ITextControl textControl = new TextControlImpl(myEnvironment, document, editorGraphicsProvider, textControlScheme, frame, myShellLocks,
                                                       myStandaloneTextControlImmanentHighlighters, myTextControlTypingHandlers, myStandaloneTextControlWin32Adapter,
                                                       myDocumentChangeManager, myChangeManager, myDocumentMarkupManager,
                                                       myHighlighterCustomization, myDefaultTextControlSchemeManager, myHighlightingAttributeRegistry,
                                                       myTheming, myClipboard, myCommandProcessor, myActionManager, myHookman, null);
        // The control stays in the running text controls collection until its own lifetime ends.
        myRunningTextControls.TextControls.Add(textControl.Lifetime, textControl);
        return (TTextControl) textControl;
      }

      // Create WPF control
      var jetTextControlParams = param as CreateWpfTextControlParams;
      if (jetTextControlParams != null)
      {
        // The editor lives on a guarded lifetime nested in the component lifetime. When the
        // caller's unguarded lifetime ends, termination is passed through ExecuteOrQueue so
        // teardown runs under the shell locks; if the component ends first, the nested lifetime
        // ends with it.
        var guardedLifetimeDef = Lifetimes.Define(myLifetime, "SyntaxEditorTextControl");
        unguardedLifetime.AddAction(() => myShellLocks.ExecuteOrQueue(myLifetime, "SyntaxEditorTextControl.Lifetime.Terminate", guardedLifetimeDef.Terminate));
        var editorLifetime = guardedLifetimeDef.Lifetime;
        var syntaxEditor = new JetSyntaxEditor();
        // Settings are read application-wide and live: each ForEachValue below applies the current
        // value at once and again on every change until the editor lifetime ends.
        var settings = mySettingsStore.BindToContextLive(editorLifetime, ContextRange.ApplicationWide);
        // Word wrap drives two editor properties together: true shows wrap glyphs with Word mode,
        // false hides them with None mode.
        settings.GetValueProperty(editorLifetime, (StandaloneTextControlSettings x) => x.WordWrap)
          .ForEachValue(editorLifetime, delegate(Lifetime lt, bool wordWrap) { syntaxEditor.AreWordWrapGlyphsVisible = wordWrap; syntaxEditor.WordWrapMode = wordWrap ? WordWrapMode.Word : WordWrapMode.None; });

        settings.GetValueProperty(editorLifetime, (StandaloneTextControlSettings x) => x.ShowLineNumbers)
          .ForEachValue(editorLifetime, delegate(Lifetime lt, bool showLineNumbers) { syntaxEditor.IsLineNumberMarginVisible = showLineNumbers; });

        settings.GetValueProperty(editorLifetime, (StandaloneTextControlSettings x) => x.ShowWhitespaces)
          .ForEachValue(editorLifetime, delegate(Lifetime lt, bool showWhitespace) { syntaxEditor.IsWhitespaceVisible = showWhitespace; });

        // The Actipro language is chosen per document, and the layer manager, current-line
        // highlighter and collapsed region tagger are all looked up as services of that language.
        var syntaxLanguage = myActiproSyntaxLanguageProvider.GetLanguage(document);
        var layerManager = syntaxLanguage.GetService<SyntaxEditorLayerManager>();

        // This flag comes from the general TextControlSettings, not the standalone settings, and
        // is pushed into the language's current-line highlighter on each change.
        settings.GetValueProperty(editorLifetime, (TextControlSettings x) => x.HighlightCurrentLine)
          .ForEachValue(editorLifetime, delegate(Lifetime lt, bool highlightCurrentLine) { syntaxLanguage.GetService<ICurrentLineHighlighter>().HighlightCurrentLine = highlightCurrentLine; });

        var collapsedRegionTaggerProvider = syntaxLanguage.GetService<ActiproCollapsedRegionTaggerProvider>();
        // A language may not offer a collapsed region tagger, so attaching the editor is skipped
        // when the service lookup returns null.
        if (collapsedRegionTaggerProvider != null)
          collapsedRegionTaggerProvider.AttachSyntaxEditor(syntaxEditor);

        var hintProvider = new SyntaxEditorHintProvider();
        // The hint provider is stored in the Actipro document's properties under its own type, and
        // the same instance is handed to the change listener below.
        syntaxEditor.Document.Properties[typeof(SyntaxEditorHintProvider)] = hintProvider;
        syntaxEditor.Document.Language = syntaxLanguage;
        // Only the text as it stands now is copied into the Actipro document; the listener and
        // document model below are given both documents.
        syntaxEditor.Document.SetText(document.GetText());
        // Each editor view gets margins from this factory, which carries the shell locks, the bulb
        // menu and the main-window popup context.
        syntaxEditor.ViewMarginFactories.Add(new ActiproEditorViewMarginFactory(myShellLocks, myBulbMenuComponent, myMainWindowPopupWindowContext));

        // Document model events
        var documentChangeListener = new SyntaxEditorDocumentModelChangeListener(editorLifetime, myShellLocks, document, syntaxEditor,
                                                                                 myGutterManager, myTagManager, layerManager, hintProvider,
                                                                                 myDocumentMarkupManager);

        // One document model per editor, shared by the main text control and every control created
        // later for opened views.
        var documentModel = new SyntaxEditorTextControlDocumentModel(editorLifetime, myShellLocks, syntaxEditor.Document, document, documentChangeListener);
        // Create control
        var mainTextControl = CreateTextControlCore(editorLifetime, document, syntaxEditor, syntaxEditor.ActiveView, frame, documentModel);

        // ---[ Handle edtior views lifecycle ]-------------------------------------------------------------------------

        var onViewOpened = new EventHandler<TextViewEventArgs>(delegate(object sender, TextViewEventArgs args)
                                                               {
                                                                 myShellLocks.ExecuteOrQueue(editorLifetime, "ActiproSyntaxEditor.ViewOpened",
                                                                                             () =>
                                                                                             {
                                                                                               var editorView = args.View as IEditorView;

                                                                                               if (editorView != null)
                                                                                                 CreateTextControlCore(editorLifetime, document, syntaxEditor, editorView,
                                                                                                                       frame, documentModel);
                                                                                             });
                                                               });

        // On view close, the map is scanned for the text control bound to that view and that
        // control is disposed; if none matches, nothing happens.
        var onViewClosed = new EventHandler<TextViewEventArgs>(delegate(object sender, TextViewEventArgs args)
                                                               {
                                                                 myShellLocks.ExecuteOrQueue(editorLifetime, "ActiproSyntaxEditor.ViewClosed",
                                                                                             () =>
                                                                                             {
                                                                                               var editorView = args.View as IEditorView;
                                                                                               if (editorView == null) return;

                                                                                               var syntaxControl = myMapTextControlToSyntaxEditor
                                                                                                 .FirstOrDefault(item => item.Key.EditorView == editorView).Key;
                                                                                               if (syntaxControl != null)
                                                                                                 syntaxControl.Dispose();
                                                                                             });
                                                               });

        // Each bracket subscribes now and unsubscribes when the editor lifetime ends, so the
        // handlers never fire for a torn-down editor.
        editorLifetime.AddBracket(() => syntaxEditor.ViewOpened += onViewOpened, () => syntaxEditor.ViewOpened -= onViewOpened);
        editorLifetime.AddBracket(() => syntaxEditor.ViewClosed += onViewClosed, () => syntaxEditor.ViewClosed -= onViewClosed);
        // C# does not allow a direct cast from a concrete class to a type parameter, so the value
        // goes through ITextControl; a TTextControl that SyntaxEditorTextControl does not
        // implement fails at run time with InvalidCastException.
        return (TTextControl) (ITextControl) mainTextControl;
      }

      // Reached when param is neither WinForms nor WPF creation parameters.
      throw new InvalidOperationException("Could not create the text control.");
    }

    /// <summary>
    /// Builds one SyntaxEditorTextControl for a single editor view. The control itself is built
    /// with the component lifetime, while its map entry uses the passed lifetime. When that
    /// lifetime ends, the entry is removed, and with it the bridged running-control entry and the
    /// gutter registration.
    /// </summary>
    private SyntaxEditorTextControl CreateTextControlCore(
      Lifetime lifetime, IDocument document, SyntaxEditor syntaxEditor,
      IEditorView editorView, WindowFrame frame, SyntaxEditorTextControlDocumentModel documentModel)
    {
      var textControlScheme = GetTextControlScheme();
      // Each control gets a freshly built scheme, so font changes made between calls reach only
      // controls created afterwards.
      var jetBrainsTextControl = new SyntaxEditorTextControl(myLifetime, myShellLocks, syntaxEditor, editorView, document, documentModel, textControlScheme,
                                                             frame, myActionManager, myActionBarManager, myStandaloneTextControlWin32Adapter,
                                                             myDocumentChangeManager, myChangeManager, myHookman, myDocumentMarkupManager,
                                                             myDataContexts, myMainWindowPopupWindowContext, myDefaultTextControlSchemeManager,
                                                             myHighlighterCustomization, myEnvironment);

      // Adding the pair triggers the bridge into running text controls and the gutter manager's
      // add notification.
      myMapTextControlToSyntaxEditor.Add(lifetime, new KeyValuePair<SyntaxEditorTextControl, SyntaxEditor>(jetBrainsTextControl, syntaxEditor));
      return jetBrainsTextControl;
    }

    /// <summary>
    /// Builds a new scheme on every call. The default attributes use the current default code font,
    /// black text on white and no effect. Both HighlightCurrentLine and ReadOnly are set to true in
    /// the scheme's initializer.
    /// </summary>
    private TextControlScheme GetTextControlScheme()
    {
      var defaultAttributes = new TextAttributes(FontAttributesUtil.FromFont(myFontsManager.DefaultCodeFont.Value), Color.Black, Color.White, Effect.EMPTY);
      return new TextControlScheme(defaultAttributes, Color.Black, 8, true) { HighlightCurrentLine = true, ReadOnly = true };
    }

    /// <summary>
    /// Looks up both action definitions by id and silently returns if either is missing. Otherwise
    /// it registers a handler on the base action, for the given lifetime, that forwards execution
    /// to the chained action.
    /// </summary>
    private void ChainActions(Lifetime lifetime, IActionManager actionManager, string baseActionId, string chainedActionId)
    {
      var baseAction = actionManager.Defs.TryGetActionDefById(baseActionId);
      if (baseAction == null) return;

      var chainedAction = actionManager.Defs.TryGetActionDefById(chainedActionId);
      if (chainedAction == null) return;

      actionManager.Handlers.AddHandler(lifetime, baseAction, new ChainedActionHandler(chainedAction, actionManager));
    }

    /// <summary>
    /// Action handler that redirects execution of the action it is registered on to another action,
    /// evaluated with the same data context.
    /// </summary>
    private class ChainedActionHandler : IExecutableAction
    {
      [NotNull] private readonly IActionDefWithId myAction;
      [NotNull] private readonly IActionManager myActionManager;

      public ChainedActionHandler([NotNull] IActionDefWithId action, [NotNull] IActionManager actionManager)
      {
        myAction = action;
        myActionManager = actionManager;
      }

      /// <summary>
      /// Returns true without calling nextUpdate or touching the presentation, so while registered
      /// it reports the action as available whatever the context.
      /// </summary>
      public bool Update(IDataContext context, ActionPresentation presentation, DelegateUpdate nextUpdate)
      {
        return true;
      }

      /// <summary>
      /// Evaluates the chained action through the action manager and does not call nextExecute, so
      /// the rest of the handler chain is not invoked from here.
      /// </summary>
      public void Execute(IDataContext context, DelegateExecute nextExecute)
      {
        myActionManager.Handlers.Evaluate(myAction, context);
      }
    }
  }
}
