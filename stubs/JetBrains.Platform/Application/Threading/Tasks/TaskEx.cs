// Stand-in for the platform's task helpers.
using System.Threading.Tasks;
using JetBrains.Annotations;

namespace JetBrains.Application.Threading.Tasks
{
  public static class TaskEx
  {
    [NotNull] public static Task CompletedTask => Task.FromResult(true);

    /// <summary>The task of an asynchronous function, which the task host's Run already gives as the one that ends with the function's own task.</summary>
    [NotNull] public static Task<T> Unwrap<T>([NotNull] this Task<T> task) => task;
  }
}
