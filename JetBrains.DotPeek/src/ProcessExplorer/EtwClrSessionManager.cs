/*
 * Runs the CLR rundown and runtime ETW sessions as shared background tasks and hands their records
 * to callers. GetOrCreateEtwSessionTask keeps at most one live task per session name, so a call
 * made during a run gets that run's task. The dictionary entry is cleared when the run ends, so
 * the next call starts a fresh run. Each new run gets a continuation for every registered
 * consumer, including the one the constructor adds to fire myRecordAdded for each record.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.Application.Threading;
using JetBrains.Application.Threading.Tasks;
using JetBrains.DataFlow;
using JetBrains.DotPeek.ProcessExplorer.ETW;
using JetBrains.DotPeek.ProcessExplorer.Utils;
using JetBrains.Threading;
using JetBrains.Util;
using JetBrains.Util.Logging;
using JetBrains.Util.Special;

namespace JetBrains.DotPeek.ProcessExplorer
{
  [ShellComponent]
  public class EtwClrSessionManager
  {
    private readonly Lifetime myLifetime;
    private readonly IThreading myThreading;
    private readonly ILogger myLogger;

    /// <summary>
    /// Keyed by session name, and guarded by locking the dictionary itself. A null value means the
    /// last run has finished, so a key being present does not mean a run is in progress.
    /// </summary>
    private readonly Dictionary<string, Task<IList<IEtwClrRecord>>> myRunningSessionTasks =
      new Dictionary<string, Task<IList<IEtwClrRecord>>>();

    /// <summary>
    /// The set is copied into each new run when that run is created, so a consumer registered later
    /// only gets runs started after it.
    /// </summary>
    private readonly HashSet<Action<IList<IEtwClrRecord>>> myConsumers = new HashSet<Action<IList<IEtwClrRecord>>>();

    /// <summary>
    /// Fired for each record of every collection run, on the thread that finished the run.
    /// </summary>
    private readonly Signal<IEtwClrRecord> myRecordAdded = new Signal<IEtwClrRecord>("EtwClrSessionManager.RecordAdded");

    public EtwClrSessionManager([NotNull] Lifetime lifetime, [NotNull] IThreading threading)
    {
      if (lifetime == null) throw new ArgumentNullException(nameof(lifetime));
      if (threading == null) throw new ArgumentNullException(nameof(threading));

      myLifetime = lifetime;
      myThreading = threading;
      myLogger = Logger.GetLogger(typeof(EtwClrSessionManager));
      // This consumer turns each run's whole result list into per-record signals, so
      // AdviseAddRecord handlers hear about every run, whichever method started it.
      RegisterConsumer(lifetime, records =>
      {
        foreach (var record in records)
          myRecordAdded.Fire(record);
      });
    }

    /// <summary>
    /// The handler gets each record that a collection run brings from now on, while the lifetime lasts.
    /// </summary>
    public void AdviseAddRecord([NotNull] Lifetime lifetime, [NotNull] Action<IEtwClrRecord> handler)
    {
      myRecordAdded.Advise(lifetime, handler);
    }

    /// <summary>
    /// Collects the modules loaded now in the running processes and offers their records to the handler
    /// until it returns true. Nothing is offered where the providers are unavailable.
    /// </summary>
    public void GetRunningAssemblies([NotNull] Func<IEtwClrRecord, bool> handler)
    {
      if (handler == null) throw new ArgumentNullException(nameof(handler));

      var records = new List<IEtwClrRecord>();
      // Task.Result blocks until each run ends, and an unavailable provider gives no task and is
      // skipped. The handler sees rundown records before runtime ones, and only after both runs
      // have finished.
      GetOrCreateEtwSessionTask<EtwClrRundownSession>().WithNotNull(task => records.AddRange(task.Result));
      GetOrCreateEtwSessionTask<EtwClrRuntimeSession>().WithNotNull(task => records.AddRange(task.Result));
      foreach (var record in records)
      {
        if (handler(record))
          return;
      }
    }


    public void RegisterConsumer([NotNull] Lifetime lifetime, [NotNull] Action<IList<IEtwClrRecord>> action)
    {
      if (lifetime == null) throw new ArgumentNullException(nameof(lifetime));
      if (action == null) throw new ArgumentNullException(nameof(action));

      myConsumers.Add(lifetime, action);
    }

    /// <summary>
    /// Both session tasks go onto a barrier tied to the manager's lifetime. A session whose
    /// provider is unavailable yields null and is left out.
    /// </summary>
    public void CollectClrInfoSync()
    {
      using (var barrier = myThreading.Tasks.CreateBarrier(myLifetime))
      {
        GetOrCreateEtwSessionTask<EtwClrRuntimeSession>().WithNotNull(barrier.EnqueueTask);
        GetOrCreateEtwSessionTask<EtwClrRundownSession>().WithNotNull(barrier.EnqueueTask);
      }
      myLogger.Verbose("CollectClrInfoSync: ETW sessions task barrier is passed");
    }

    /// <summary>
    /// Clr4 records come from the rundown session. acceptRecords runs as a continuation of that
    /// run, and is never called if the provider is unavailable.
    /// </summary>
    public void CollectClr4InfoAsync([NotNull] Action<ICollection<IEtwClrRecord>> acceptRecords)
    {
      if (acceptRecords == null) throw new ArgumentNullException(nameof(acceptRecords));

      GetOrCreateEtwSessionTask<EtwClrRundownSession>().WithNotNull(task => task.ContinueWith(prev =>
      {
        var records = prev.Result;
        acceptRecords(records);
        myLogger.Verbose("{0} Clr4 records accepted", records.Count);
      }));
    }

    /// <summary>
    /// Same as CollectClr4InfoAsync, but on the runtime session.
    /// </summary>
    public void CollectClr2InfoAsync([NotNull] Action<ICollection<IEtwClrRecord>> acceptRecords)
    {
      if (acceptRecords == null) throw new ArgumentNullException(nameof(acceptRecords));

      GetOrCreateEtwSessionTask<EtwClrRuntimeSession>().WithNotNull(task => task.ContinueWith(prev =>
      {
        var records = prev.Result;
        acceptRecords(records);
        myLogger.Verbose("{0} Clr2 records accepted", records.Count);
      }));
    }

    [CanBeNull]
    private Task<IList<IEtwClrRecord>> GetOrCreateEtwSessionTask<TEtwSession>()
      where TEtwSession : EtwCollectClrInfoSession, new()
    {
      // A new session object is made on every call to check the provider and get its name. It only
      // does the collecting if no live task has that name.
      var etwSession = new TEtwSession();
      if (!etwSession.IsProviderAvailable) return null;

      Task<IList<IEtwClrRecord>> sessionTask;
      Task<IList<IEtwClrRecord>> newTask = null;
      lock (myRunningSessionTasks)
      {
        // An entry that is present but null means the previous run has finished, so a new task is
        // made.
        if (!myRunningSessionTasks.TryGetValue(etwSession.SessionName, out sessionTask) || sessionTask == null)
        {
          newTask = myThreading.Tasks.Create(myLifetime, () =>
          {
            myLogger.Verbose("{0} is about to start.",
              etwSession.SessionName);
            IList<IEtwClrRecord> records;
            if (etwSession.Start())
            {
              records = etwSession.GetRecords();
              myLogger.Verbose("{0} finished. {1} records collected",
                etwSession.SessionName, records.Count);
            }
            else
            {
              myLogger.Verbose("{0} failed to start.", etwSession.SessionName);
              // A failed start yields the shared empty list, so consumers still receive a non-null
              // result.
              records = EmptyList<IEtwClrRecord>.InstanceList;
            }
            // Clearing the entry lets the next caller start a new run. The consumer continuations
            // run after this point, so they can overlap a run that started in the meantime.
            lock (myRunningSessionTasks)
            {
              myRunningSessionTasks[etwSession.SessionName] = null;
            }
            return records;
          });
          myRunningSessionTasks[etwSession.SessionName] = newTask;

          // Continuations are attached before the task is started, so none of them can miss its
          // result.
          var consumers = myConsumers.ToArray();

          foreach (var action in consumers)
          {
            var consumerAction = action;
            newTask.ContinueWith(prev => consumerAction(prev.Result));
          }
        }
      }
      // An existing task is returned as it is; a new task is started only here, outside the lock.
      return sessionTask ?? myThreading.Tasks.Start(newTask);
    }
  }
}
