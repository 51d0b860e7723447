/*
 * Configures PSI for dotPeek solutions by forwarding caches and the line-endings detector to
 * PsiConfigurationImpl and overriding FullMetadataLoad.
 */
using JetBrains.Application.Parts;
using JetBrains.Application.PersistentMap;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.Caches;
using JetBrains.ReSharper.Psi.EditorConfig;
using JetBrains.ReSharper.Psi.Impl;

namespace JetBrains.DotPeek.ReSharper
{
  // ReSharper disable once UnusedType.Global
  [SolutionComponent(Instantiation.ContainerAsyncPrimaryThread)]
  public class DotPeekPsiConfiguration : PsiConfigurationImpl
  {
    public DotPeekPsiConfiguration(ISolution solution, ISolutionCaches solutionCahces, ShellCaches shellCaches,
      DocumentLineEndingsDetector documentLineEndingsDetector) : base(solution, solutionCahces, shellCaches, documentLineEndingsDetector)
    {
    }

    /// <summary>
    /// A constant true for every solution; no setting is consulted.
    /// </summary>
    public override bool FullMetadataLoad => true;
  }
}
