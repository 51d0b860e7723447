/*
 * Wraps the result-list navigation so that moving to the next or previous result is refused while
 * documents are uncommitted.
 */
using System;
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.Application.DataContext;
using JetBrains.Application.UI.Actions;
using JetBrains.DataFlow;
using JetBrains.IDE.ResultList;
using JetBrains.ReSharper.Features.Globals.Features.OccurrencesBrowser;
using JetBrains.ReSharper.Psi.Files;

namespace JetBrains.DotPeek.Actions
{
  [ShellComponent]
  public class DotPeekResultListIdeActions : ResultListIdeActions
  {
    public DotPeekResultListIdeActions([NotNull] ResultListValue resultListValue)
      : base(resultListValue)
    {
    }

    /// <summary>
    /// Returning null instead of an action means nothing runs for this invocation.
    /// </summary>
    public override Action GoToNextLocation(Lifetime lifetimeExec, IDataContext context, ActionPresentation presentation)
    {
      if (!Check(context))
        return null;

      return base.GoToNextLocation(lifetimeExec, context, presentation);
    }

    public override Action GoToPrevLocation(Lifetime lifetimeExec, IDataContext context, ActionPresentation presentation)
    {
      if (!Check(context))
        return null;

      return base.GoToPrevLocation(lifetimeExec, context, presentation);
    }

    /// <summary>
    /// Passes when the context has no IPsiFiles component, so such contexts are never blocked;
    /// otherwise every document must be committed.
    /// </summary>
    private bool Check(IDataContext context)
    {
      var psiFiles = context.TryGetComponent<IPsiFiles>();
      if (psiFiles == null)
        return true;

      return psiFiles.AllDocumentsAreCommitted;
    }
  }
}
