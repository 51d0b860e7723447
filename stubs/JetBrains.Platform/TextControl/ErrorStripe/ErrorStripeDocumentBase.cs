// Stand-in for the platform's error stripe of a text control: the marks of the highlighters of its document that have error-stripe attributes (none here), and the move of the caret to a mark.
using System.Collections.Generic;
using JetBrains.Application.changes;
using JetBrains.Application.Threading;
using JetBrains.DataFlow;
using JetBrains.TextControl.DocumentMarkup;

namespace JetBrains.TextControl.ErrorStripe
{
  public abstract class ErrorStripeDocumentBase
  {
    protected ErrorStripeDocumentBase(Lifetime lifetime, ITextControl textControl, IShellLocks shellLocks, IDocumentMarkupManager documentMarkupManager,
      ChangeManager changeManager, DefaultTextControlSchemeManager defaultTextControlSchemeManager, IHighlighterCustomization highlighterCustomization)
    {
      TextControl = textControl;
    }

    public ITextControl TextControl { get; }

    public IProperty<ErrorStripeIndicatorState> IndicatorState { get; } = new Property<ErrorStripeIndicatorState>("ErrorStripeDocument.IndicatorState", ErrorStripeIndicatorState.NONE);

    public IProperty<IList<ErrorStripeMarker>> DocumentMarkers { get; } = new Property<IList<ErrorStripeMarker>>("ErrorStripeDocument.DocumentMarkers", new ErrorStripeMarker[0]);

    /// <summary>Asks the stripe to draw the markers again.</summary>
    public ISimpleSignal Invalidated { get; } = new SimpleSignal("ErrorStripeDocument.Invalidated");

    protected void InvalidateDocument() => Invalidated.Fire();

    /// <summary>Whether the caret may move to a mark that the user clicked.</summary>
    protected virtual bool EnsureCaretMovement() => true;
  }
}
