// Stand-in for the platform's task helpers.
using System.Threading.Tasks;
using JetBrains.Annotations;

namespace JetBrains.Application.Threading.Tasks
{
  public static class TaskEx
  {
    [NotNull] public static Task CompletedTask => Task.FromResult(true);
  }
}
