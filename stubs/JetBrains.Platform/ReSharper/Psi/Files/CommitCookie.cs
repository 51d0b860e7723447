// Stand-in for the platform's cookie that holds the documents committed while code reads the PSI; the stand-in's documents are
// never edited, so they are committed, and its caches are read from metadata when asked, so waiting for them ends at once.
using System;
using JetBrains.Annotations;
using JetBrains.ProjectModel;

namespace JetBrains.ReSharper.Psi.Files
{
  public class CommitCookie : IDisposable
  {
    private CommitCookie() { }

    [NotNull] public static CommitCookie AssertCommitted([NotNull] ISolution solution) => new CommitCookie();

    /// <summary>Cancelled when the wait was given up before the caches were ready.</summary>
    public bool Cancelled { get; private set; }

    [NotNull] public CommitCookie WaitForCaches([NotNull] string name) => this;

    public void Dispose() { }
  }
}
