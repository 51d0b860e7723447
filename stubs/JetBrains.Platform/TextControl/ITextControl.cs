// Stand-in for the platform's text control: an editor of a document.
using System;
using JetBrains.Application.changes;
using JetBrains.DataFlow;
using JetBrains.DocumentModel;

namespace JetBrains.TextControl
{
  public interface ITextControl : IChangeProvider, IDisposable
  {
    ITextControlWindow Window { get; }

    IDocument Document { get; }

    Lifetime Lifetime { get; }

    ITextControlCaret Caret { get; }

    ITextControlCoords Coords { get; }

    ErrorStripeIndicatorState ErrorStripeIndicatorState { get; set; }

    TextControlScheme Scheme { get; set; }
  }
}
