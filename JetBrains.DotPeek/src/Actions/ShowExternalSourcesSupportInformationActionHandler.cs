/*
 * Writes the external-sources diagnostic dump to a new temporary text file and then opens that
 * file. Update enables the action only when the data context holds a solution. Execute runs the
 * work as a cancelable task on the UITaskExecutor's FreeThreaded executor, titled with a progress
 * caption, so the dump is written before the file is launched.
 */
using System;
using System.Diagnostics;
using JetBrains.Application.DataContext;
using JetBrains.Application.Progress;
using JetBrains.Application.UI.ActionsRevised.Menu;
using JetBrains.Application.UI.Actions;
using JetBrains.Application.UI.Progress;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.DataContext;
using JetBrains.ReSharper.Feature.Services.ExternalSources.Core;
using JetBrains.Util;

namespace JetBrains.DotPeek.Actions
{
  [Action("Show External Sources Support Information")]
  public class ShowExternalSourcesSupportInformationActionHandler : IExecutableAction
  {
    public bool Update(IDataContext context, ActionPresentation presentation, DelegateUpdate nextUpdate)
    {
      return context.CheckAllNotNull(ProjectModelDataConstants.SOLUTION);
    }

    public void Execute(IDataContext context, DelegateExecute nextExecute)
    {
      ISolution solution = context.GetData(ProjectModelDataConstants.SOLUTION);
      if (solution == null) return;

      solution.GetComponent<UITaskExecutor>().FreeThreaded.ExecuteTask("Generating External Sources Support Information", TaskCancelable.Yes, indicator =>
      {
        // The .txt extension lets Process.Start open the file in whatever program the system
        // associates with text files.
        var filePath = FileSystemDefinition.CreateTemporaryFile(null, ".txt", "");
        filePath.WriteTextStream(sw =>
        {
          var debugInfoDumper = solution.GetComponent<ExternalSourcesDebugInfoDumper>();
          debugInfoDumper.Dump(sw);
        });
        // Runs only after WriteTextStream has returned, so the dump is already written when the
        // file is opened.
        Process.Start(filePath.FullPath);

      });
    }
  }
}
