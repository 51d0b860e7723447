// Stand-in for the platform's task executor that runs work at once on the calling thread.
using JetBrains.Annotations;

namespace JetBrains.Util.Threading.Tasks
{
  public class SimpleTaskExecutor
  {
    [NotNull] public static readonly SimpleTaskExecutor Instance = new SimpleTaskExecutor();
  }
}
