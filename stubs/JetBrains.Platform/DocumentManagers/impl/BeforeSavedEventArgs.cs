// Stand-in for the platform's notice that a project file's document is about to be saved; a listener may cancel the save.
using JetBrains.Annotations;
using JetBrains.ProjectModel;

namespace JetBrains.DocumentManagers.impl
{
  public class BeforeSavedEventArgs
  {
    public BeforeSavedEventArgs([NotNull] IProjectFile projectFile, bool isConflictWithPersistentVersion)
    {
      ProjectFile = projectFile;
      IsConflictWithPersistentVersion = isConflictWithPersistentVersion;
    }

    [NotNull] public IProjectFile ProjectFile { get; }

    public bool IsConflictWithPersistentVersion { get; }

    public bool IsCanceled { get; private set; }

    public void Cancel() => IsCanceled = true;
  }
}
