// Stand-in for the platform's transaction on the project model: files added in it stay when it commits and go when it rolls back.
using System;
using JetBrains.Annotations;
using JetBrains.Application.Progress;
using JetBrains.ProjectModel;
using JetBrains.Util;

namespace JetBrains.DocumentManagers.Transactions
{
  public interface IProjectModelTransactionCookie : IDisposable
  {
    /// <summary>The project's file at the location: the one it holds, or a new one.</summary>
    [NotNull] IProjectFile AddFile([NotNull] IProject project, [NotNull] FileSystemPath path);

    void Commit();

    void Commit([NotNull] IProgressIndicator progress);
  }
}
