// Stand-in for the platform's base of editor managers: opens files and project files in editor tabs and finds their text controls.
using JetBrains.Annotations;
using JetBrains.ProjectModel;
using JetBrains.TextControl;
using JetBrains.Util;

namespace JetBrains.IDE
{
  public abstract class EditorManager : IEditorManager
  {
    public abstract void CloseTextControl([NotNull] ITextControl textControl);

    public abstract bool IsOpenedInTextControl([NotNull] IProjectFile file);

    [CanBeNull] public abstract ITextControl OpenFile([NotNull] FileSystemPath fileName, bool activate, TabOptions tabOptions);

    [CanBeNull] public abstract ITextControl OpenProjectFile([NotNull] IProjectFile projectFile, bool activate, FileView fileViewPrimary, TabOptions tabOptions = TabOptions.Default);

    [CanBeNull] public abstract ITextControl OpenProjectFile([NotNull] IProjectFile projectFile, bool activate, TabOptions tabOptions = TabOptions.Default);

    [CanBeNull] public abstract ITextControl TryGetTextControl([NotNull] IProjectFile file);
  }
}
