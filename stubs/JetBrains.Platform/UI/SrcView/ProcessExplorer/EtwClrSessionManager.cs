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
    private readonly Signal<EtwClrRecordBase> myRecordAdded = new Signal<EtwClrRecordBase>("EtwClrSessionManager.RecordAdded");

    /// <summary>The handler gets each record seen from now on, while the lifetime lasts.</summary>
    public void AdviseAddRecord([NotNull] Lifetime lifetime, [NotNull] Action<EtwClrRecordBase> handler) => myRecordAdded.Advise(lifetime, handler);

    /// <summary>Offers the records of the assemblies loaded now, until the handler returns true; none are seen here.</summary>
    public void GetRunningAssemblies([NotNull] Func<EtwClrRecordBase, bool> handler)
    {
    }
  }
}
