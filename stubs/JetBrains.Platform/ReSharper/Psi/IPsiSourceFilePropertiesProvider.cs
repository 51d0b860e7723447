// Stand-in for the platform's providers of the code-model properties of source files: each in its order refines those of the ones before.
using JetBrains.Annotations;
using JetBrains.ProjectModel;

namespace JetBrains.ReSharper.Psi
{
  public interface IPsiSourceFilePropertiesProvider
  {
    double Order { get; }

    [CanBeNull]
    IPsiSourceFileProperties GetPsiProperties([CanBeNull] IPsiSourceFileProperties prevProperties, [NotNull] IProject project,
      [NotNull] IProjectFile projectFile, [NotNull] IPsiSourceFile sourceFile);
  }
}
