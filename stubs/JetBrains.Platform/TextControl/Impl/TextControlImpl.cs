// Stand-in for the platform's WinForms text control (plain: it shows its document without a window).
using JetBrains.Application.changes;
using JetBrains.Application.CommandProcessing;
using JetBrains.Application.Interop.NativeHook;
using JetBrains.Application.Threading;
using JetBrains.Application.UI.Actions.ActionManager;
using JetBrains.Application.UI.Components;
using JetBrains.DataFlow;
using JetBrains.DocumentModel;
using JetBrains.DocumentModel.Impl;
using JetBrains.TextControl.DocumentMarkup;
using JetBrains.TextControl.Graphics;
using JetBrains.UI.Theming;
using JetBrains.UI.WindowManagement;

namespace JetBrains.TextControl.Impl
{
  public class TextControlImpl : ITextControl
  {
    public TextControlImpl(IUIApplication environment, IDocument document, IEditorGraphicsProvider graphicsProvider, TextControlScheme scheme,
      WindowFrame frame, IShellLocks locks, ITextControlImmanentHighlighters immanentHighlighters, TextControlTypingHandlers typingHandlers,
      object win32Adapter, DocumentChangeManager documentChangeManager, ChangeManager changeManager, IDocumentMarkupManager documentMarkupManager,
      IHighlighterCustomization highlighterCustomization, DefaultTextControlSchemeManager defaultTextControlSchemeManager,
      IHighlightingAttributeRegistry highlightingAttributeRegistry, ITheming theming, Clipboard clipboard, ICommandProcessor commandProcessor,
      IActionManager actionManager, IWindowsHookManager windowsHookManager, object tag)
    {
      Document = document;
      Scheme = scheme;
    }

    /// <summary>
    /// Window, caret and coordinates are null in this stub, while the platform's text control has
    /// them.
    /// </summary>
    public ITextControlWindow Window => null;
    public IDocument Document { get; }
    private readonly LifetimeDefinition myLifetime = Lifetime.Define(Lifetime.Eternal);
    public Lifetime Lifetime => myLifetime.Lifetime;
    public ITextControlCaret Caret => null;
    public ITextControlCoords Coords => null;
    public ErrorStripeIndicatorState ErrorStripeIndicatorState { get; set; }
    public TextControlScheme Scheme { get; set; }

    public object Execute(IChangeMap changeMap) => null;

    /// <summary>Ends the text control's lifetime.</summary>
    public void Dispose() => myLifetime.Terminate();
  }
}
