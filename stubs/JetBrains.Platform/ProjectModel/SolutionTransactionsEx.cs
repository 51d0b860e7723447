// Stand-in for the platform's start of a transaction on a solution's project model.
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.Application.Progress;
using JetBrains.DocumentManagers.Transactions;

namespace JetBrains.ProjectModel
{
  public static class SolutionTransactionsEx
  {
    [NotNull]
    public static IProjectModelTransactionCookie CreateTransactionCookie([NotNull] this ISolution solution, DefaultAction defaultAction, [NotNull] string name)
      => new ProjectModelTransactionCookie(defaultAction, name);

    /// <summary>
    /// The progress indicator is ignored in this stub.
    /// </summary>
    [NotNull]
    public static IProjectModelTransactionCookie CreateTransactionCookie([NotNull] this ISolution solution, DefaultAction defaultAction, [NotNull] string name, [NotNull] IProgressIndicator progress)
      => new ProjectModelTransactionCookie(defaultAction, name);
  }
}
