// Stand-in for the platform's task barrier: disposing it waits for the tasks given to it, unless its lifetime ends first.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using JetBrains.Annotations;
using JetBrains.DataFlow;

namespace JetBrains.Application.Threading.Tasks
{
  public class TaskBarrier : IDisposable
  {
    private readonly CancellationTokenSource myCancellation = new CancellationTokenSource();
    private readonly List<Task> myTasks = new List<Task>();

    public TaskBarrier([NotNull] Lifetime lifetime) { lifetime.AddAction(myCancellation.Cancel); }

    public void EnqueueTask([NotNull] Task task)
    {
      lock (myTasks) myTasks.Add(task);
    }

    public void Dispose()
    {
      Task[] tasks;
      lock (myTasks) tasks = myTasks.ToArray();
      try { Task.WaitAll(tasks, myCancellation.Token); }
      catch (OperationCanceledException) { }
    }
  }
}
