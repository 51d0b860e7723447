/*
 * Writes external-sources debug information for the current solution through Dumper.DumpToNotepad,
 * delegating the content to the solution's ExternalSourcesDebugInfoDumper component. Update
 * enables the action only when the data context holds a solution.
 */
using JetBrains.Application.DataContext;
using JetBrains.Application.Diagnostics;
using JetBrains.Application.UI.Actions;
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.DotPeek.Resources;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.DataContext;

namespace JetBrains.DotPeek.Actions.Internal
{
  [Action(typeof(Strings), "DumpExternalSourcesSupportInformationActionText")]
  public class ShowExternalSourcesSupportInformationAction : IExecutableAction
  {
    public bool Update(IDataContext context, ActionPresentation presentation, DelegateUpdate nextUpdate)
    {
      return context.CheckAllNotNull(ProjectModelDataConstants.SOLUTION);
    }

    public void Execute(IDataContext context, DelegateExecute nextExecute)
    {
      var solution = context.GetData(ProjectModelDataConstants.SOLUTION);

      // Execute reads the solution again and does nothing if it is absent.
      if (solution != null)
      {
        Dumper.DumpToNotepad(writer =>
        {
          solution.GetComponent<JetBrains.ReSharper.Feature.Services.ExternalSources.Core.ExternalSourcesDebugInfoDumper>().Dump(writer);
        });
      }
    }
  }
}
