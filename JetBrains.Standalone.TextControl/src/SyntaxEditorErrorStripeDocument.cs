/*
 * Keeps an error stripe in step with a SyntaxEditorTextControl's editor view. The constructor
 * subscribes to the view's text area layout event and invalidates the stripe on every layout
 * change, but only while both the supplied lifetime and the text control's lifetime are alive.
 * Caret movement defers to the base class and then makes sure the editor view is active.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Media.Animation;
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.DataFlow;
using JetBrains.DocumentManagers;
using JetBrains.TextControl;
using JetBrains.TextControl.DocumentMarkup;
using JetBrains.TextControl.ErrorStripe;
using JetBrains.UI.RichText;
using JetBrains.Util;
using ActiproSoftware.Windows.Controls.SyntaxEditor;
using JetBrains.Standalone.TextControl.TextControl;
using JetBrains.Application.Threading;
using JetBrains.Application.changes;

namespace JetBrains.Standalone.TextControl
{
  /// <summary>
  /// Implements a modern Error Stripe based on other text control functionality.
  /// </summary>
  public class SyntaxEditorErrorStripeDocument : ErrorStripeDocumentBase
  {
    private readonly SyntaxEditorTextControl myTextControl;


    public SyntaxEditorErrorStripeDocument([NotNull] Lifetime lifetime, [NotNull] SyntaxEditorTextControl textControl,
      [NotNull] IShellLocks shellLocks, [NotNull] IDocumentMarkupManager documentMarkupManager, [NotNull] ChangeManager changeManager,
      [NotNull] DefaultTextControlSchemeManager defaultTextControlSchemeManager, [NotNull] IHighlighterCustomization highlighterCustomization)
      : base(lifetime, textControl, shellLocks, documentMarkupManager, changeManager, defaultTextControlSchemeManager, highlighterCustomization)
    {
      myTextControl = textControl;

      // The intersection ends as soon as either lifetime ends, so the subscription below cannot
      // outlive the text control or the stripe.
      LifetimeDefinition lifetimeDefinition = Lifetimes.CreateIntersection2(new[] { lifetime, textControl.Lifetime });
      // Any layout change of the text area redraws the stripe; the sender and event arguments are
      // ignored.
      EventHandler<TextViewTextAreaLayoutEventArgs> onLayoutChanged = (_, __) => InvalidateDocument();
      // AddBracket subscribes now and unsubscribes when the lifetime ends; the same delegate
      // instance is needed so that the -= actually removes the handler.
      lifetimeDefinition.Lifetime.AddBracket(() => myTextControl.EditorView.TextAreaLayout += onLayoutChanged, () => myTextControl.EditorView.TextAreaLayout -= onLayoutChanged);
    }


    protected override bool EnsureCaretMovement()
    {
      // If the base refuses the move, the view is left untouched and false is returned; otherwise
      // the view is activated when it is not already active, and true is returned.
      if (!base.EnsureCaretMovement())
        return false;

      if (!myTextControl.EditorView.IsActive)
        myTextControl.EditorView.Activate();

      return true;
    }
  }
}
