// Stand-in for the platform's code-model configuration of a solution: whether assemblies' metadata is read in full.
using JetBrains.Annotations;
using JetBrains.Application.PersistentMap;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.Caches;
using JetBrains.ReSharper.Psi.EditorConfig;

namespace JetBrains.ReSharper.Psi.Impl
{
  public class PsiConfigurationImpl : IPsiConfiguration
  {
    public PsiConfigurationImpl([NotNull] ISolution solution, [NotNull] ISolutionCaches solutionCaches, [NotNull] ShellCaches shellCaches,
      [NotNull] DocumentLineEndingsDetector documentLineEndingsDetector) { }

    public virtual bool FullMetadataLoad => false;
  }
}
