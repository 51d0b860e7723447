// Stand-in for the platform's change provider of document edits.
using JetBrains.Application;
using JetBrains.Application.changes;

namespace JetBrains.DocumentModel.Impl
{
  [ShellComponent]
  public class DocumentChangeManager : IChangeProvider
  {
    public DocumentChangeManager(ChangeManager changeManager)
    {
      ChangeManager = changeManager;
      changeManager.RegisterChangeProvider(JetBrains.DataFlow.Lifetime.Eternal, this);
    }

    public ChangeManager ChangeManager { get; }

    /// <summary>An edit is news of its own, not the answer to another change.</summary>
    public object Execute(IChangeMap changeMap) => null;
  }
}
