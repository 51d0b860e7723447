// Stand-in for the platform's task host: each task runs on the thread pool, unless its lifetime has ended first.
using System;
using System.Threading;
using JetBrains.DataFlow;
using JetBrains.Util;
using JetBrains.Util.Logging;

namespace JetBrains.Application.Threading.Tasks
{
  [ShellComponent]
  public class TaskHost : ITaskHost
  {
    public void Queue(Lifetime lifetime, Action action, TaskPriority priority)
    {
      ThreadPool.QueueUserWorkItem(_ =>
      {
        if (lifetime.IsTerminated) return;
        try { action(); }
        catch (Exception ex) { Logger.LogException("Task failed", ex); }
      });
    }
  }
}
