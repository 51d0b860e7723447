// Stand-in for the platform's client of the background commit of documents: the work to run once they are committed.
using System;
using JetBrains.Annotations;

namespace JetBrains.ReSharper.Psi
{
  public interface IAsyncCommitClient
  {
    [CanBeNull] Action BeforeCommit();

    void OnInterrupt();
  }
}
