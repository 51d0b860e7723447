// Stand-in for the platform's task host: runs work on background threads while a lifetime lasts.
using System;
using JetBrains.Annotations;
using JetBrains.DataFlow;

namespace JetBrains.Application.Threading.Tasks
{
  public interface ITaskHost
  {
    void Queue([NotNull] Lifetime lifetime, [NotNull] Action action, TaskPriority priority);
  }
}
