/*
 * Overrides the check that decides whether the base EnsureWritableToEditorSync skips a project
 * file, so that every file is skipped. The constructor only forwards its dependencies.
 */
using JetBrains.Annotations;
using JetBrains.Application.Threading;
using JetBrains.Application.UI.WindowManagement;
using JetBrains.DocumentModel;
using JetBrains.IDE;
using JetBrains.Lifetimes;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.Model2.Transaction;

namespace JetBrains.DotPeek.Hacks
{
  [SolutionComponent]
  public class DotPeekEnsureWritableToEditorSync : EnsureWritableToEditorSync
  {
    public DotPeekEnsureWritableToEditorSync(Lifetime lifetime,
      [NotNull] IEnsureWritableHandler handler,
      [NotNull] DocumentSettings documentSettings,
      [NotNull] IEditorManager editorManager,
      [NotNull] IShellLocks locks,
      [NotNull] ISolution solution,
      [NotNull] IFrameFocusHelper frameFocusHelper)
      : base(lifetime, handler, documentSettings, editorManager, locks, solution, frameFocusHelper)
    {
    }

    /// <summary>
    /// The file argument is not inspected.
    /// </summary>
    protected override bool ShouldSkip(IProjectFile file)
    {
      return true;
    }
  }
}
