/*
 * Action that dumps external sources debug information for the current solution into a temporary
 * text file and then opens that file. Update enables it only when the context has a solution.
 * Execute runs the work as a cancelable task on the free-threaded side of UITaskExecutor.
 * ExternalSourcesDebugInfoDumper writes into the file, and the path is then passed to
 * Process.Start.
 */
using System;
using System.Diagnostics;
using JetBrains.Annotations;
using JetBrains.Application.DataContext;
using JetBrains.Application.Progress;
using JetBrains.Application.UI.Actions;
using JetBrains.Application.UI.ActionsRevised.Menu;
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
    public bool Update([NotNull] IDataContext context, [NotNull] ActionPresentation presentation, [NotNull] DelegateUpdate nextUpdate)
    {
      return context.CheckAllNotNull(ProjectModelDataConstants.SOLUTION);
    }

    public void Execute([NotNull] IDataContext context, [NotNull] DelegateExecute nextExecute)
    {
      var solution = context.GetData(ProjectModelDataConstants.SOLUTION);
      if (solution == null)
        return;

      solution.GetComponent<UITaskExecutor>().FreeThreaded.ExecuteTask("Generating External Sources Support Information", TaskCancelable.Yes,
        indicator =>
        {
          // A new temporary file is created on each run; the .txt extension decides which program
          // opens the path later.
          var tempFile = FileSystemDefinition.CreateTemporaryFile(null, ".txt");
          tempFile.WriteTextStream(sw =>
            solution.GetComponent<ExternalSourcesDebugInfoDumper>().Dump(sw));
          Process.Start(tempFile.FullPath);
        });
    }
  }
}
