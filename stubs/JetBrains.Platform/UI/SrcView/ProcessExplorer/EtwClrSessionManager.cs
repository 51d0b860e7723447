// Stand-in for the platform's CLR event-tracing session of the process explorer: the module loads it has seen. Event tracing is Windows-only, so under Mono none are seen.
using System;
using JetBrains.Annotations;
using JetBrains.DataFlow;
using JetBrains.ProjectModel;
using JetBrains.UI.SrcView.ProcessExplorer.ETW;

namespace JetBrains.UI.SrcView.ProcessExplorer
{
  [SolutionComponent]
  public class EtwClrSessionManager
  {
    [NotNull] public IListEvents<EtwClrRecordBase> EtwClrRecords { get; } = new ListEvents<EtwClrRecordBase>("EtwClrRecords");

    /// <summary>Offers the records of the assemblies loaded now, until the handler returns true.</summary>
    public void GetRunningAssemblies([NotNull] Func<EtwClrRecordBase, bool> handler)
    {
      foreach (var record in EtwClrRecords)
        if (handler(record)) return;
    }
  }
}
