/*
 * PSI configuration for the solution that passes its dependencies straight to
 * PsiConfigurationImpl. It only overrides FullMetadataLoad, which always returns true.
 */
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.Caches;
using JetBrains.PsiFeatures.UIInteractive.Features.ExternalSources.ReSharperIntegration;
using JetBrains.ReSharper.Psi.EditorConfig;
using JetBrains.ReSharper.Psi.Impl;

namespace JetBrains.DotPeek.ReSharper
{
  [SolutionComponent]
  public class DotPeekPsiConfiguration : PsiConfigurationImpl
  {
    public DotPeekPsiConfiguration(ISolution solution, ISolutionCaches solutionCahces, JetBrains.Application.PersistentMap.ShellCaches shellCaches, DocumentLineEndingsDetector documentLineEndingsDetector)
      : base(solution, solutionCahces, shellCaches, documentLineEndingsDetector)
    {
    }

    /// <summary>
    /// No setting or constructor argument can turn full metadata loading off here.
    /// </summary>
    public override bool FullMetadataLoad => true;
  }
}
