// Stand-in for the platform's sync that makes a project file writable when its editor is edited; a subclass says which files it skips.
using JetBrains.Annotations;
using JetBrains.Application.Threading;
using JetBrains.DataFlow;
using JetBrains.DocumentModel;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.Model2.Transaction;

namespace JetBrains.IDE
{
  public abstract class EnsureWritableToEditorSync
  {
    protected EnsureWritableToEditorSync([NotNull] Lifetime lifetime, [NotNull] IEnsureWritableHandler handler, [NotNull] DocumentSettings documentSettings,
      [NotNull] IEditorManager editorManager, [NotNull] IShellLocks locks, [NotNull] ISolution solution) { }

    protected abstract bool ShouldSkip([NotNull] IProjectFile file);
  }
}
