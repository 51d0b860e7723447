// Stand-in for the platform's next/previous result navigation; the stand-in result list is empty, so there is nowhere to go.
using System;
using JetBrains.Annotations;
using JetBrains.Application.DataContext;
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.DataFlow;

namespace JetBrains.IDE.ResultList
{
  public class ResultListIdeActions
  {
    public ResultListIdeActions([NotNull] ResultListValue resultListValue) { }

    [CanBeNull] public virtual Action GoToNextLocation(Lifetime lifetimeExec, IDataContext context, ActionPresentation presentation) => null;

    [CanBeNull] public virtual Action GoToPrevLocation(Lifetime lifetimeExec, IDataContext context, ActionPresentation presentation) => null;
  }
}
