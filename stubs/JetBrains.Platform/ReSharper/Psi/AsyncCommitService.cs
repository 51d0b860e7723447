// Stand-in for the platform's background commit of documents: the stand-in's documents are never edited, so a client's work is queued on the main thread at once.
using JetBrains.Annotations;
using JetBrains.Application.Threading;
using JetBrains.DataFlow;
using JetBrains.ProjectModel;

namespace JetBrains.ReSharper.Psi
{
  [SolutionComponent]
  public class AsyncCommitService
  {
    private readonly Lifetime myLifetime;
    private readonly IShellLocks myLocks;

    public AsyncCommitService([NotNull] Lifetime lifetime, [NotNull] IShellLocks locks)
    {
      myLifetime = lifetime;
      myLocks = locks;
    }

    [NotNull]
    public static AsyncCommitService GetInstance([NotNull] ISolution solution) => solution.GetComponent<AsyncCommitService>();

    public void RequestCommit([NotNull] IAsyncCommitClient client)
    {
      myLocks.Queue(myLifetime, "AsyncCommitService.RequestCommit", () => client.BeforeCommit()?.Invoke());
    }
  }
}
