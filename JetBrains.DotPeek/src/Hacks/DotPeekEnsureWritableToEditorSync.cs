/*
 * Replaces the solution's ensure-writable-to-editor sync with a subclass whose ShouldSkip answers
 * true for every project file. The per-file work the base class guards with that check is
 * therefore skipped for all files. The constructor only forwards its dependencies to the base.
 */
using JetBrains.Annotations;
using JetBrains.Application.Threading;
using JetBrains.Application.Threading.Tasks;
using JetBrains.DataFlow;
using JetBrains.DocumentModel;
using JetBrains.IDE;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.Model2.Transaction;

namespace JetBrains.DotPeek.Hacks
{
  [SolutionComponent]
  public class DotPeekEnsureWritableToEditorSync : EnsureWritableToEditorSync
  {
    public DotPeekEnsureWritableToEditorSync([NotNull] Lifetime lifetime, [NotNull] IEnsureWritableHandler handler,
      [NotNull] DocumentSettings documentSettings, [NotNull] IEditorManager editorManager, [NotNull] IShellLocks locks,
      [NotNull] ISolution solution)
        : base(lifetime, handler, documentSettings, editorManager, locks, solution)
    {
    }

    protected override bool ShouldSkip(IProjectFile file)
    {
      return true;
    }
  }
}
